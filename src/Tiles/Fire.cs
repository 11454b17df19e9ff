/*
 * Spreading fire with a flickering light. It spreads to neighbours with a shorter lifetime, turns
 * items on its cell into Ash, hurts entities that enter it, and burns out once its lifetime runs
 * down.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Wotansauge.Items;
using Penumbra;

namespace Wotansauge.Tiles;

public class Fire : Tile
{
	public int aliveTime, lightPulse;

	public override void Load()
	{
		texture = Assets.Tiles["Fire"];
		description = Assets.Descriptions["Fire"];
		type = Tile_Type.Passable;
		health = 1;

		light = Main.NewLight(position.ToVector2() * Main.TILE_SIZE, 0.5f);
		// Starting lifetime is 120..359 updates.
		aliveTime = Main.rand.Next(120, 360);
		base.Load();
	}

	public override void OnEnter(Entity entity)
	{
		base.OnEnter(entity);

		entity.Hit(0.25f);
	}

	public override void Update(GameTime gameTime)
	{
		base.Update(gameTime);

		// The flicker, wobble, frame step, spread and ash checks run on every sixth update,
		// because lightPulse resets to 0 after passing 5.
		if (++lightPulse > 5)
		{
			light.Scale = new Vector2(Main.rand.Next(Main.TILE_SIZE * 4 - 4, Main.TILE_SIZE * 4 + 4)) * Main.lightScaleMultiplier;
			lightPulse = 0;

			visualPosition.X += (float)Math.Sin(aliveTime) * 2.5f;
			frame.Y += Main.TILE_SIZE;
			if (frame.Y > Main.TILE_SIZE * 3) frame.Y = 0;

			// Each non-impassable neighbour catches fire with a 2/3 chance. It is broken first so
			// its Drop runs, and the new fire gets this fire's aliveTime minus 45, plus −10..9, so
			// the spread dies out.
			if (aliveTime > 0 && Main.rand.Next(10) == 0)
			{
				for (int y = -1; y < 2; y++)
				{
					for (int x = -1; x < 2; x++)
					{
						if (y == 0 && x == 0) continue;

						Tile tile = ReturnTile(position + new Point(x, y));
						if (tile.type != Tile_Type.Impassable && Main.rand.Next(3) <= 1)
						{
							tile.Break(null);
							((Fire)NewTile<Fire>(tile.position)).aliveTime = aliveTime - 45 + (Main.rand.Next(-10, 10));
						}
					}
				}
			}

			// ToArray iterates over a copy, so items can be removed from Main.items inside the
			// loop.
			foreach (Item item in Main.items.ToArray())
			{
				if (item.position == position)
				{
					Main.items.Remove(item);
					Item.NewItem<Ash>(position);
				}
			}
		}

		// After aliveTime reaches 0, this check passes on every tenth tick, and each pass has a 1
		// in 25 chance to put the fire out.
		if (--aliveTime <= 0 && aliveTime % 10 == 0 && Main.rand.Next(25) == 0) Break(null);
	}
}
