using Wotansauge.Items;
using Wotansauge.Tiles;
using Xunit;

namespace Wotansauge.Tests;

public class WorldTests : GameTest
{
    public WorldTests(GameFixture fixture) : base(fixture) { }

    [Fact]
    public void FireSpreadsToItsNeighboursAndBurnsAnItemInItToAsh()
    {
        Main.rand = new FixedRandom(0);
        Tile fire = Tile.NewTile<Fire>(At(0, 2));
        Item.NewItem<Wood>(At(0, 2));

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
        soil.step = 7200;

        for (int i = 0; i < 59; i++)
            soil.Update(Time(i));
        Assert.IsType<Soil>(Tile.ReturnTile(At(0, 2)));

        soil.Update(Time(60));
        Assert.IsType<Tiles.Shroom>(Tile.ReturnTile(At(0, 2)));
    }
}
