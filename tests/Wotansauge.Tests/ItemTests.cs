/*
 * Tests each held item through the player's own actions. Dropping onto a partner crafts, placers
 * and tools spend uses only on success, the mud ball flies and leaves mud, and eating feeds.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Wotansauge.Items;
using Wotansauge.Tiles;
using Xunit;

namespace Wotansauge.Tests;

public class ItemTests : GameTest
{
    public ItemTests(GameFixture fixture) : base(fixture) { }

    [Fact]
    public void DroppingAnItemOntoItsPartnerCraftsTheRecipeEitherWayRound()
    {
        // Rocks lie in front while Wood is held; dropping should leave one Pickaxe and nothing
        // else.
        Press(Actions.LookRight);
        Item.NewItem<Rocks>(At(1, 0));
        Item.NewItem<Wood>(Player);
        Press(Actions.Drop);
        Assert.IsType<Pickaxe>(Assert.Single(Main.items));

        Press(Actions.LookLeft);
        Item.NewItem<Wood>(At(-1, 0));
        Item.NewItem<Rocks>(Player);
        Press(Actions.Drop);
        // The first Pickaxe is still on the ground, so the check picks the new one by position.
        Assert.IsType<Pickaxe>(Main.items.Single(item => item.position == At(-1, 0)));

        Press(Actions.LookUp);
        Item.NewItem<Wood>(At(0, -1));
        Item.NewItem<Wood>(Player);
        Press(Actions.Drop);
        // Wood on Wood has no recipe, so both stay as Wood.
        Assert.Equal(2, Main.items.Count(item => item is Wood));
    }

    [Fact]
    public void APlacerPutsItsTileInFrontUntilItsUsesRunOutAndFailsOnAWall()
    {
        Item.NewItem<Items.Rail>(Player);
        // A wall above makes the first use fail, so useCount stays 3.
        Tile.NewTile<Tiles.Rock>(At(0, -1));

        Press(Actions.LookUp);
        Press(Actions.Interact);
        Assert.Equal(3, Player.item.useCount);

        foreach (Actions look in new[] { Actions.LookDown, Actions.LookLeft, Actions.LookRight })
        {
            Assert.NotNull(Player.item);
            Press(look);
            Press(Actions.Interact);
            Assert.IsType<Tiles.Rail>(Tile.ReturnTile(Player.Front));
        }
        // Three placements use up all three uses and empty the hand.
        Assert.Null(Player.item);
    }

    [Fact]
    public void APickaxeHitsTheTileInFrontButNotPlainGround()
    {
        Item.NewItem<Pickaxe>(Player);
        Press(Actions.LookRight);
        Press(Actions.Interact);
        // Hitting plain ground costs no use; hitting mud costs one and leaves the tile at health
        // 1.
        Assert.Equal(48, Player.item.useCount);

        Tile mud = Tile.NewTile<Tiles.Mud>(At(1, 0));
        Press(Actions.Interact);
        Assert.Equal((1f, 47), (mud.health, Player.item.useCount));
    }

    [Fact]
    public void AMuddiedStickThrowsABallThatFliesAndLeavesMuddiedGround()
    {
        for (int x = 1; x <= 4; x++)
            Tile.NewTile<Tiles.Empty>(At(x, 0), false);
        Tile.NewTile<Tiles.Rock>(At(5, 0));
        Item.NewItem<MuddiedStick>(Player);
        Press(Actions.LookRight);

        Press(Actions.Interact);
        // The stick has one use, so the hand is empty after one throw.
        Assert.Null(Player.item);
        Assert.IsType<MudBall>(Tile.ReturnTile(At(1, 0)));

        // Sixty frames of the game's own Update let the ball cross all four tiles and stop at the
        // rock.
        Fixture.Game.Frames(60);
        for (int x = 1; x <= 4; x++)
            Assert.IsType<Muddied>(Tile.ReturnTile(At(x, 0)));
        Assert.IsType<Tiles.Rock>(Tile.ReturnTile(At(5, 0)));
    }

    [Fact]
    public void AFirestarterSetsAFireInFrontButNotInAWall()
    {
        Item.NewItem<Firestarter>(Player);
        Tile.NewTile<Tiles.Rock>(At(0, -1));

        Press(Actions.LookUp);
        Press(Actions.Interact);
        Assert.IsType<Tiles.Rock>(Tile.ReturnTile(At(0, -1)));

        Press(Actions.LookDown);
        Press(Actions.Interact);
        Assert.IsType<Fire>(Tile.ReturnTile(At(0, 1)));
        // The failed try on the wall cost nothing.
        Assert.Equal(2, Player.item.useCount);
    }

    [Fact]
    public void EatingAShroomRaisesHungerAndUsesItUp()
    {
        Player.hunger = 1000;
        Item.NewItem<Items.Shroom>(Player);

        Press(Actions.Interact);

        // Hunger starts at 1000 so the quarter added is clear of any maximum.
        Assert.Equal(1000 + Player.hungerMax / 4, Player.hunger);
        Assert.Null(Player.item);
    }
}
