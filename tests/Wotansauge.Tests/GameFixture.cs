using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Wotansauge;
using Xunit;

namespace Wotansauge.Tests;

/// <summary>
/// One game for all tests (MonoGame runs one at a time), started for a frame as the program starts it
/// </summary>
public class GameFixture : IDisposable
{
    public TestGame Game = new TestGame();
    public Map StartRoom;
    public Point StartPosition;

    public GameFixture()
    {
        // Runs Initialize, LoadContent and one frame, so the generated start room is captured
        // before any test's constructor replaces it.
        Game.RunOneFrame();
        StartRoom = Main.room;
        StartPosition = Main.player.position;
    }

    public void Dispose() => Game.Dispose();
}

public class TestGame : Main
{
    int frame;

    /// <summary>Runs the game's own Update for some frames (no keys held)</summary>
    public void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Update(GameTest.Time(++frame));
    }
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture> { }

/// <summary>
/// Each test starts on a fresh Mud room with a new player, as LoadContent makes them, on plain ground with no NPCs or loose items
/// </summary>
[Collection("Game")]
public abstract class GameTest
{
    protected GameFixture Fixture;
    protected static Player Player => Main.player;

    protected GameTest(GameFixture fixture)
    {
        Fixture = fixture;
        // A seeded generator keeps random outcomes the same from run to run; Main.seed is not
        // reset here.
        Main.rand = new Random(1);
        Main.player = new Player();
        Main.NewMap<Rooms.Mud>();
        Main.player.Load();
        // Clears a 7 by 7 square around the player, so the generated tiles cannot get in a test's
        // way.
        for (int y = -3; y <= 3; y++)
            for (int x = -3; x <= 3; x++)
                Tile.NewTile<Tiles.Empty>(At(x, y), false);
        Main.npcs.Clear();
        Main.items.Clear();
        Main.texts.Clear();
    }

    /// <summary>
    /// Frame 60 gives 1 second in total, with 1/60 of a second elapsed.
    /// </summary>
    public static GameTime Time(int frame) => new GameTime(TimeSpan.FromSeconds(frame / 60.0), TimeSpan.FromSeconds(1 / 60.0));

    protected static Point At(int x, int y) => Player.position + new Point(x, y);

    /// <summary>Holds the action for the frames, running the player's own Update</summary>
    protected static void Hold(Actions action, int frames = 1)
    {
        // Releases every other action, so only the one asked for is held.
        foreach (Actions key in Main.PressedActions.Keys.ToList())
            Main.PressedActions[key] = key == action;
        for (int i = 0; i < frames; i++)
            Player.Update(Time(i));
        Main.PressedActions[action] = false;
    }

    /// <summary>Presses the action once the player's cooldown has run out</summary>
    protected static void Press(Actions action)
    {
        // Counting the cooldown as full lets the single frame act.
        Player.update = Player.updateMax;
        Hold(action);
    }
}

/// <summary>A Random that always answers the same number, clamped into the asked range</summary>
public class FixedRandom : Random
{
    int value;

    public FixedRandom(int value) => this.value = value;

    /// <summary>
    /// With value 8, Next(5) gives 4. Since Sample returns 0, NextDouble gives 0.
    /// </summary>
    public override int Next(int maxValue) => Math.Min(value, maxValue - 1);
    public override int Next(int minValue, int maxValue) => Math.Clamp(value, minValue, maxValue - 1);
    protected override double Sample() => 0;
}
