using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;
using Wotansauge.Items;
using Wotansauge.Tiles;
using Xunit;

namespace Wotansauge.Tests;

public class WorldTests : GameTest
{
    public WorldTests(GameFixture fixture) : base(fixture) { }

    /// <summary>
    /// Tests tiles and room generation over time: fire spreads and burns items to ash, soil grows a
    /// shroom, and a small Flycave turns all of its fly waste into fly rock.
    /// </summary>
    [Fact]
    public void FireSpreadsToItsNeighboursAndBurnsAnItemInItToAsh()
    {
        Main.rand = new FixedRandom(0);
        Tile fire = Tile.NewTile<Fire>(At(0, 2));
        Item.NewItem<Wood>(At(0, 2));

        // With rolls fixed at 0, six updates spread the fire to two set neighbours.
        for (int i = 0; i < 6; i++)
            fire.Update(Time(i));

        Assert.IsType<Fire>(Tile.ReturnTile(At(1, 2)));
        Assert.IsType<Fire>(Tile.ReturnTile(At(-1, 3)));
        Assert.IsType<Ash>(Assert.Single(Main.items));
    }

    [Fact]
    public void SoilGrowsAShroomInTime()
    {
        Main.rand = new FixedRandom(0);
        Soil soil = (Soil)Tile.NewTile<Soil>(At(0, 2));
        // From step 7200, the 600th update turns soil into a shroom and the 599th doesn't.
        soil.step = 7200;

        for (int i = 0; i < 599; i++)
            soil.Update(Time(i));
        Assert.IsType<Soil>(Tile.ReturnTile(At(0, 2)));

        soil.Update(Time(600));
        Assert.IsType<Tiles.Shroom>(Tile.ReturnTile(At(0, 2)));
    }

    /// <summary>A Flycave of 12 by 12 tiles: fewer fly waste tiles than the fly rocks it asks for</summary>
    class SmallFlycave : Rooms.Flycave
    {
        public override void GenWorld()
        {
            // Set before generation so base.GenWorld builds a 12×12 room.
            worldSize = new Point(12);
            base.GenWorld();
        }
    }

    [Fact]
    public async Task AFlycaveWithTooLittleFlyWasteTurnsAllOfItIntoFlyRocks()
    {
        Main.seed = 1;
        // Seed 1 makes the layout repeatable. A generation that never ends fails after 10 seconds
        // instead of hanging the run.
        Map room = await Task.Run(() => Main.NewMap<SmallFlycave>()).WaitAsync(TimeSpan.FromSeconds(10));

        Tile[] tiles = room.map.Cast<Tile>().ToArray();
        // The 10×10 inside, without the border, must hold no fly waste.
        Assert.DoesNotContain(tiles, tile => tile is FlyWaste && new Rectangle(1, 1, 10, 10).Contains(tile.position));
        Assert.Contains(tiles, tile => tile is Tiles.FlyRock);
    }
}
