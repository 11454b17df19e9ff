/*
 * Faint, lit, randomly turning spit that vanishes after a set time. It confuses any entity that
 * steps into it and is used up when it does.
 */
using System;
using Microsoft.Xna.Framework;
using RandomUtil = SharpDX.RandomUtil;
using Wotansauge.Effects;
using Penumbra;

namespace Wotansauge.Tiles;

public class FlySpit : Tile
{
	public int lightPulse;

	public override void Load()
	{
		texture = Assets.Tiles["FlySpit"];
		description = Assets.Descriptions["FlyRock"];
		randomDir = true;
		type = Tile_Type.Passable;
		health = 999;
		// The cast happens before the multiply, so the result is 16 only when Math.Cos returns
		// exactly 1 (X=0), and 0 elsewhere.
		lightPulse = (int)Math.Cos(position.X) * 16;

		light = Main.NewLight(position.ToVector2() * Main.TILE_SIZE, 0.25f);
		base.Load();
	}

	public override void Update(GameTime gameTime)
	{
		base.Update(gameTime);

		// Starting from 0, the spit turns into Empty after about 91 updates.
		if (lightPulse > 90)
		{
			NewTile<Empty>(position);
			return;
        }

		if (++lightPulse % 20 == 0) visualPosition += new Vector2(RandomUtil.NextFloat(Main.rand, -4, 4), RandomUtil.NextFloat(Main.rand, -4, 4));
		else
		{
			// On even ticks there is a 1 in 3 chance to turn a quarter either way.
			if (lightPulse % 2 == 0 && Main.rand.Next(6) < 2) rotation += Main.rand.Next(2) == 0 ? MathHelper.PiOver2 : -MathHelper.PiOver2;
		}

		// Brightness swings between 0 and 64, keeping the spit faint.
		int mul = (int)((Math.Sin(lightPulse * 0.1f) * 128 + 128) * 0.25f);
		color = new Color(mul, mul, mul, mul);
	}

	public override void WhileInside(Entity entity)
	{
		base.WhileInside(entity);

		// Confuses the entity for 300 updates and replaces the spit with Empty.
		Effect.NewEffect<Confused>(entity, 60 * 5);
        NewTile<Empty>(position);
	}
}
