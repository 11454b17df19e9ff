/*
 * Vase that, once activated, shakes harder and harder until it explodes over a 5×5 area, damaging
 * the tiles around it and filling the area with Dust.
 */
using Microsoft.Xna.Framework;
using RandomUtil = SharpDX.RandomUtil;

namespace Wotansauge.Tiles;

public class BlackpowderVase : Tile
{
	public float detonationTimer;

	public override void Load()
	{
		texture = Assets.Tiles["BlackpowderVase"];
		description = Assets.Descriptions["BlackpowderVase"];
		type = Tile_Type.Passable;
		health = 3;
		base.Load();
	}

	public override void Update(GameTime gameTime)
	{
		if (activated)
		{
			// The jitter scales with detonationTimer, so the shake grows as detonation nears.
			visualPosition += new Vector2(RandomUtil.NextFloat(Main.rand, -1, 1), RandomUtil.NextFloat(Main.rand, -1, 1)) * detonationTimer;

			detonationTimer += 0.025f;
			// At 0.025 per update the timer reaches 3 after 120 updates.
			if (detonationTimer >= 3)
			{
				for (int y = -2; y < 3; y++)
				{
					for (int x = -2; x < 3; x++)
					{
                        // Every cell except the centre takes 2 or 3 damage (Next(2,4)) before it
                        // becomes Dust. The centre is replaced directly, so the vase's own Drop
                        // does not run here.
                        if (y != 0 || x != 0) ReturnTile(position + new Point(x, y)).Hit(null, Main.rand.Next(2, 4));
                        NewTile<Dust>(position + new Point(x, y));
					}
				}
			}
		}

		base.Update(gameTime);
	}

	public override void Drop()
	{
		Item.NewItem<Items.BlackpowderVase>(position);
	}
}
