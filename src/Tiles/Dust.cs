/*
 * Short-lived lit dust cloud that cycles animation frames, then breaks itself, and slows and
 * jostles any entity inside it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Wotansauge.Effects;
using RandomUtil = SharpDX.RandomUtil;
using Penumbra;

namespace Wotansauge.Tiles;

public class Dust : Tile
{
	public float lifetime;

	public override void Load()
	{
		texture = Assets.Tiles["DustCloud"];
		description = Assets.Descriptions["Dust"];
		type = Tile_Type.Obscured;
		health = 999;

		light = Main.NewLight(position.ToVector2() * Main.TILE_SIZE);
		base.Load();
	}

	public override void Update(GameTime gameTime)
	{
		// Breaks once lifetime passes 45, leaving Empty or Water.
		if (++lifetime > 45) Break(null);

		if (lifetime % 5 == 0)
		{
			frame.Y += Main.TILE_SIZE;
			// Advances one row every 5 updates and cycles through rows 0..3.
			if (frame.Y > Main.TILE_SIZE * 3) frame.Y = 0;
		}
		base.Update(gameTime);
	}

	public override void WhileInside(Entity entity)
	{
		// Doubles the entity's updateMax on each update it spends inside, and jitters its drawn
		// position.
		entity.updateMax *= 2;

		entity.visualPosition += new Vector2(RandomUtil.NextFloat(Main.rand, -1, 1), RandomUtil.NextFloat(Main.rand, -1, 1));
		base.WhileInside(entity);
	}
}
