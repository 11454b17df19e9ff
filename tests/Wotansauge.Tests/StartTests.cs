/*
 * Checks the room the fixture's first frame built, before each test replaced it: a 128×128 Mud
 * room (map indexed [y, x]), the player at its centre, set NPC counts, one grate to Glass, a
 * centred camera and the lighting component.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Wotansauge.NPCs;
using Wotansauge.Tiles;
using Xunit;

namespace Wotansauge.Tests;

public class StartTests : GameTest
{
    public StartTests(GameFixture fixture) : base(fixture) { }

    [Fact]
    public void StartingTheGameBuildsTheMudRoom()
    {
        Map room = Fixture.StartRoom;

        Assert.IsType<Rooms.Mud>(room);
        Assert.Equal(new Point(128, 128), new Point(room.map.GetLength(1), room.map.GetLength(0)));
        Assert.Equal(new Point(64, 64), Fixture.StartPosition);
        Assert.Equal(4, room.npcs.OfType<Statue>().Count());
        Assert.Equal(8, room.npcs.OfType<Gulper>().Count());
        Assert.Equal(14, room.npcs.OfType<Krab>().Count());
        Assert.Equal("Wotansauge.Rooms.Glass", Assert.Single(room.map.OfType<Grate>()).target);
        Assert.Equal(new Vector3(Player.visualPosition - new Vector2(640, 360), 0), Main.camPos);
        Assert.Contains(Main.lighting, Fixture.Game.Components);
    }
}
