/*
 * A passable star tile with 999 health that owns a small light. It cycles through four frame rows
 * while randomly rescaling that light. It bursts four Star particles around any entity that
 * enters.
 */
using System;
using Penumbra;
using Wotansauge;
using Wotansauge.Items;
using Wotansauge.Effects;
using Wotansauge.Particles;
using Microsoft.Xna.Framework;

namespace Wotansauge.Tiles;

public class Stars : Tile
{
    public int lightPulse;
    public override void Load()
	{   
		texture = Assets.Tiles["Stars"];
		type = Tile_Type.Passable;
		health = 999;
        light = Main.NewLight(position.ToVector2() * Main.TILE_SIZE, 0.5f);
        color = new Color(128, 128, 128, 128);
        // cos(x) * 16 gives a starting value from -16 to 16 that depends on the column, so stars
        // in different columns pulse out of step.
        lightPulse = (int)(Math.Cos(position.X) * 16);
		base.Load();
	}
    public override void Update(GameTime gameTime)
	{
		base.Update(gameTime);
        lightPulse += 1;
        // Once counting from 0, this fires every 46 updates and sets the light scale to a random
        // 64 to 75 times lightScaleMultiplier.
        if (lightPulse > 45)
        {
            light.Scale = new Vector2(Main.rand.Next(64, 76)) * Main.lightScaleMultiplier;
            lightPulse = 0;
            frame.Y += Main.TILE_SIZE;
            // Rows 0 to 3 times TILE_SIZE are shown; the step past row 3 wraps back to row 0.
            if (frame.Y > Main.TILE_SIZE * 3)
            {
                frame.Y = 0;
            }
        }
	}
    public override void OnEnter(Entity entity)
    {
        for (int i = 0; i < 4; i++)
        {
            // Each particle starts at the entity's visual position minus drawOffset and origin,
            // plus 0 to 31 pixels on each axis. Its velocity is random from -2.5 to 2.5 on both
            // axes.
            Particle.NewParticle<Star>(entity.visualPosition - entity.drawOffset - entity.origin + new Vector2(Main.rand.Next(32), Main.rand.Next(32)), new Vector2(SharpDX.RandomUtil.NextFloat(Main.rand, -2.5f, 2.5f), SharpDX.RandomUtil.NextFloat(Main.rand, -2.5f, 2.5f)), 999);
        }
    }
}
