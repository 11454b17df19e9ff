/*
 * Tests the player by holding actions through his own Update: stepping and its cooldown, tile
 * enter and exit, walls and mud, turning, picking up, hitting, dropping, examining, hunger, damage
 * and the grate to the Glass room.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Wotansauge.Items;
using Wotansauge.Tiles;
using Xunit;

namespace Wotansauge.Tests;

public class PlayerTests : GameTest
{
    public PlayerTests(GameFixture fixture) : base(fixture) { }

    [Fact]
    public void WalkingMovesOneTileAStepAfterTheCooldown()
    {
        Point start = Player.position;

        // The first step needs 21 held frames; after that, one more frame gives the next step.
        Hold(Actions.Right, 21);
        Assert.Equal(start + new Point(1, 0), Player.position);

        Hold(Actions.Right);
        Assert.Equal(start + new Point(2, 0), Player.position);

        Hold(Actions.Down, 21);
        Hold(Actions.Left, 21);
        Hold(Actions.Up, 21);
        // From (2,0): down to (2,1), left to (1,1), up to (1,0).
        Assert.Equal(start + new Point(1, 0), Player.position);
    }

    /// <summary>
    /// Counts how often the player enters and leaves it.
    /// </summary>
    class CountingTile : Tile
    {
        public int enters, exits;
        public override void OnEnter(Entity entity) => enters++;
        public override void OnExit(Entity entity) => exits++;
    }

    [Fact]
    public void AStepLeavesTheOldTileAndEntersTheNewOne()
    {
        var from = (CountingTile)Tile.NewTile<CountingTile>(At(0, 0));
        var to = (CountingTile)Tile.NewTile<CountingTile>(At(1, 0));

        // One step should count a single exit on the old tile and a single enter on the new one.
        Press(Actions.Right);

        Assert.Equal((0, 1), (from.enters, from.exits));
        Assert.Equal((1, 0), (to.enters, to.exits));
    }

    [Fact]
    public void AWallStopsHim()
    {
        Tile.NewTile<Tiles.Rock>(At(1, 0));
        Point start = Player.position;

        Press(Actions.Right);

        Assert.Equal(start, Player.position);
        // Blocked, he still turns towards the wall.
        Assert.Equal(new Point(1, 0), Player.direction);
    }

    [Fact]
    public void MuddiedGroundSlowsHim()
    {
        Tile.NewTile<Muddied>(At(1, 0));
        Press(Actions.Right);
        Point onMud = Player.position;

        // Standing on mud, 30 frames are not enough for a step; 12 more, 42 in all, are.
        Hold(Actions.Right, 30);
        Assert.Equal(onMud, Player.position);

        Hold(Actions.Right, 12);
        Assert.Equal(onMud + new Point(1, 0), Player.position);
    }

    [Fact]
    public void LookingTurnsHimWithoutMoving()
    {
        Point start = Player.position;

        Press(Actions.LookLeft);
        // Looking left flips the sprite; after looking right then up, flip is back off.
        Assert.Equal((new Point(-1, 0), true), (Player.direction, Player.flip));

        Press(Actions.LookRight);
        Press(Actions.LookUp);
        Assert.Equal((new Point(0, -1), false), (Player.direction, Player.flip));
        Assert.Equal(start, Player.position);
    }

    [Fact]
    public void InteractingEmptyHandedPicksUpTheItemInFrontAndTellsDiscord()
    {
        Press(Actions.LookRight);
        Item wood = Item.NewItem<Wood>(At(1, 0));

        Press(Actions.Interact);

        Assert.Same(wood, Player.item);
        Assert.DoesNotContain(wood, Main.items);
        // Reads the real Discord client, so this needs doDiscord on.
        Assert.Equal("Currently holding: Wood", Main.discordClient.CurrentPresence.State);
    }

    [Fact]
    public void InteractingEmptyHandedHitsTheTileInFrontUntilItBreaksAndDrops()
    {
        Press(Actions.LookRight);
        Tile.NewTile<Roots>(At(1, 0));
        Tile.NewTile<Roots>(At(-1, 0));
        // With rolls fixed at 2, 11 hits leave the roots and the 12th breaks them and drops Wood.
        Main.rand = new FixedRandom(2);

        for (int i = 0; i < 11; i++)
            Press(Actions.Interact);
        Assert.IsType<Roots>(Tile.ReturnTile(At(1, 0)));

        Press(Actions.Interact);
        Assert.IsType<Tiles.Empty>(Tile.ReturnTile(At(1, 0)));
        Assert.IsType<Wood>(Assert.Single(Main.items));

        Main.rand = new FixedRandom(3);
        Press(Actions.LookLeft);
        // With rolls fixed at 3, 12 hits also break them but drop nothing, so only the first Wood
        // remains.
        for (int i = 0; i < 12; i++)
            Press(Actions.Interact);
        Assert.IsType<Tiles.Empty>(Tile.ReturnTile(At(-1, 0)));
        Assert.Single(Main.items);
    }

    [Fact]
    public void DroppingLaysTheHeldItemInFrontButNotIntoAWall()
    {
        Item wood = Item.NewItem<Wood>(Player);
        Tile.NewTile<Tiles.Rock>(At(0, -1));

        Press(Actions.LookUp);
        Press(Actions.Drop);
        // The wall above blocks the drop, so the item stays held.
        Assert.Same(wood, Player.item);

        Press(Actions.LookDown);
        Press(Actions.Drop);
        Assert.Null(Player.item);
        Assert.Equal(At(0, 1), Assert.Single(Main.items).position);
    }

    [Fact]
    public void ExaminingShowsTheHeldItemElseTheItemInFrontElseTheTileInFront()
    {
        Press(Actions.LookRight);
        // With nothing held and nothing in front, examining shows no text.
        Press(Actions.Examine);
        Assert.Empty(Main.texts);

        Tile.NewTile<Roots>(At(1, 0));
        Press(Actions.Examine);
        Assert.Equal(Assets.Descriptions["Roots"], Main.texts.Last().text);

        Item.NewItem<Rocks>(At(1, 0));
        Press(Actions.Examine);
        Assert.Equal(Assets.Descriptions["Rocks"], Main.texts.Last().text);

        Item.NewItem<Wood>(Player);
        Press(Actions.Examine);
        // Held item, then item in front, then tile in front: each addition takes over the text.
        Assert.Equal(Assets.Descriptions["Wood"], Main.texts.Last().text);
    }

    [Fact]
    public void HungerFallsEachFrameWarnsAndHitsAtZero()
    {
        float hunger = Player.hunger;
        Hold(Actions.LookUp, 3);
        // One point of hunger per frame.
        Assert.Equal(hunger - 3, Player.hunger);

        // Just above hungerMax/1.5, so one frame crosses the threshold and the warning shows.
        Player.hunger = (int)(Player.hungerMax / 1.5f) + 1;
        Hold(Actions.LookUp);
        Assert.Equal(Assets.Descriptions["Hunger"], Assert.Single(Main.texts).text);

        Player.hunger = 1;
        Hold(Actions.LookUp);
        // Reaching zero costs one health and refills hunger to a fifth of its maximum.
        Assert.Equal(2, Player.health);
        Assert.Equal(Player.hungerMax / 5, Player.hunger);
    }

    [Fact]
    public void AHitShowsTextLowersHealthStartsTheFadeThenLeavesHimInvulnerableAWhile()
    {
        Player.Hit(1);

        Assert.Equal(Assets.Descriptions["First_Hit"], Assert.Single(Main.texts).text);
        Assert.Equal(2, Player.health);
        Assert.True(Main.isTransitioning);

        Player.Hit(1);
        // A second hit straight after does nothing while he is invulnerable.
        Assert.Equal(2, Player.health);

        // Waiting invulnTimerMax frames lets the next hit land and show the second message.
        Hold(Actions.LookUp, Player.invulnTimerMax);
        Player.Hit(1);
        Assert.Equal(1, Player.health);
        Assert.Equal(Assets.Descriptions["Second_Hit"], Main.texts.Last().text);
    }

    [Fact]
    public void SteppingOntoTheGrateTakesHimToAGlassRoomWithHisItem()
    {
        Item wood = Item.NewItem<Wood>(Player);
        ((Grate)Tile.NewTile<Grate>(At(1, 0))).target = "Wotansauge.Rooms.Glass";

        Press(Actions.Right);

        Assert.IsType<Rooms.Glass>(Main.room);
        Assert.Equal(new Point(128, 128), Main.room.worldSize);
        // Main.map follows the new room, and the held item carries over.
        Assert.Same(Main.room.map, Main.map);
        Assert.Same(wood, Player.item);
    }
}
