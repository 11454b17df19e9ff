/*
 * Impassable, sturdy rock that spits FlySpit onto nearby passable cells, jolts, emits rising stars
 * and confuses whoever breaks it.
 */
using System;
using Microsoft.Xna.Framework;
using RandomUtil = SharpDX.RandomUtil;
using Wotansauge.Effects;
using Wotansauge.Items;
using Wotansauge.Particles;

namespace Wotansauge.Tiles;

public class FlyRock : Tile
{
	public int lightPulse;

	public override void Load()
	{
		texture = Assets.Tiles["FlyRock"];
		description = Assets.Descriptions["FlyRock"];
		type = Tile_Type.Impassable;
		health = 15;

		// Gives each rock a starting phase of −16..16 based on its column, so the rocks' timers do
		// not all fire on the same update.
		lightPulse = (int)(Math.Cos(position.X) * 16);
		base.Load();
    }

	public override void Update(GameTime gameTime)
	{
		base.Update(gameTime);

		// On every 50th tick, while the rock is visible, it tries to spawn one FlySpit. The range
		// is 1 cell with 4/5 chance and 2 cells otherwise.
		if (++lightPulse % 50 == 0 && shouldDraw)
		{
			int tries = 30;
			int range = Main.rand.Next(5) < 4 ? 1 : 2;

			// Each pass scans the square around the rock, and every passable cell that is not a
			// FlyRock has a 1 in 9 chance to take the spit. There are up to 29 passes.
			while (--tries > 0)
			{
                for (int j = -range; j <= range; j++)
				{
					for (int i = -range; i <= range; i++)
                    {
						Point pos = new Point(i, j) + position;

						Tile target = ReturnTile(pos);

						if (target == null || target is FlyRock) continue;

						if (target.type == Tile_Type.Passable)
						{
							if (Main.rand.Next(9) == 0)
							{
								NewTile<FlySpit>(pos);

								// Setting tries to 0 and j past range, then breaking, leaves all
								// three loops after the first spawn.
								tries = 0;
								j = 666;
								break;
							}
						}
                    }
                }
			}
		}
		else
		{
			// Every 20th tick jolts the sprite by up to 4 px. On other multiples of 5 there is a 1
			// in 3 chance to release a rising star and turn a quarter.
			if (lightPulse % 20 == 0) visualPosition += new Vector2(RandomUtil.NextFloat(Main.rand, -4, 4), RandomUtil.NextFloat(Main.rand, -4, 4));
			else
			{
				if (lightPulse % 5 == 0 && Main.rand.Next(6) < 2)
				{
					Particle.NewParticle<Star>(visualPosition + new Vector2(Main.rand.Next(Main.TILE_SIZE), Main.rand.Next(Main.TILE_SIZE)), new Vector2(0, RandomUtil.NextFloat(Main.rand, -4, -2.5f)), 999);
					rotation += Main.rand.Next(2) == 0 ? MathHelper.PiOver2 : -MathHelper.PiOver2;
				}
			}	
		}
	}

	public override void Break(Entity entity)
	{
		base.Break(entity);
		// The breaker is confused for 60*5 updates.
		Effect.NewEffect<Confused>(entity, 60 * 5);
	}

	public override void Drop()
	{
		Item.NewItem<Items.FlyRock>(position);
	}
}
