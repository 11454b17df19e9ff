/*
 * Tests NPCs and effects by updating one NPC alone or the player alone. A gulper hunts and hits, a
 * krab panics after a hit and calms, a statue moves only while unwatched, and fly spit confuses
 * the player.
 */
using Microsoft.Xna.Framework;
using Wotansauge.Effects;
using Wotansauge.NPCs;
using Wotansauge.Tiles;
using Xunit;

namespace Wotansauge.Tests;

public class NPCTests : GameTest
{
    public NPCTests(GameFixture fixture) : base(fixture) { }

    /// <summary>
    /// Only this NPC advances; the world and the player stay still.
    /// </summary>
    static void Run(NPC npc, int frames)
    {
        for (int i = 0; i < frames; i++)
            npc.Update(Time(i));
    }

    [Fact]
    public void AGulperThatSeesThePlayerWalksToHimAndHitsHim()
    {
        NPC gulper = NPC.NewNPC<Gulper>(At(-3, 0));

        // 150 frames are enough to cross three tiles and land a hit.
        Run(gulper, 150);

        Assert.Equal(Player.position, gulper.position);
        Assert.True(Player.health < Player.maxHealth);
    }

    [Fact]
    public void AKrabThatIsHitPanicsThenCalmsDown()
    {
        NPC krab = NPC.NewNPC<Krab>(At(-2, 0));
        Assert.False(krab.hostile);

        krab.Hit(1);
        // One update after the hit makes it hostile and speeds it to a 10-frame cooldown.
        Run(krab, 1);
        Assert.True(krab.hostile);
        Assert.Equal(10, krab.updateMax);

        // 720 frames are enough for the panic to wear off.
        Run(krab, 720);
        Assert.False(krab.hostile);
    }

    [Fact]
    public void AStatueDoesNotMoveWhileThePlayerFacesIt()
    {
        NPC statue = NPC.NewNPC<Statue>(At(3, 0));
        Press(Actions.LookRight);

        Run(statue, 60);
        Assert.Equal(At(3, 0), statue.position);

        Press(Actions.LookLeft);
        Run(statue, 60);
        Assert.NotEqual(At(3, 0), statue.position);
    }

    [Fact]
    public void SteppingOntoFlySpitConfusesThePlayerWhoStumblesUntilItEnds()
    {
        Tile.NewTile<FlySpit>(At(1, 0));
        Press(Actions.Right);
        Hold(Actions.LookRight);
        Point spitPosition = Player.position;
        Assert.IsType<Confused>(Assert.Single(Player.effects));

        // Fixed rolls make the stumbling repeatable; 300 frames outlast the effect.
        Main.rand = new FixedRandom(0);
        Hold(Actions.LookRight, 300);
        Assert.Empty(Player.effects);
        Assert.NotEqual(spitPosition, Player.position);
    }
}
