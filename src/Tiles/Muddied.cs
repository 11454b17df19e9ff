using Microsoft.Xna.Framework;
using Wotansauge.Effects;
using Wotansauge.Items;
using Penumbra;
using RandomUtil = SharpDX.RandomUtil;

namespace Wotansauge.Tiles;

/// <summary>
/// Translucent passable mud patch that jiggles its sprite, and slows and jostles entities inside
/// it.
/// </summary>
public class Muddied : Tile
{
	public int step;

	public override void Load()
	{
		texture = Assets.Tiles["Muddied"];
        description = Assets.Descriptions["Muddied"];
		randomDir = true;
		color = new Color(128, 128, 128, 128);
		type = Tile_Type.Passable;
		health = 1;
        base.Load();
	}

	public override void Update(GameTime gameTime)
	{
		base.Update(gameTime);

		if (++step > 45)
		{
			// Every 46 updates the source frame shifts by −2, 0 or 2 px on each axis, which makes
			// the sprite jiggle.
			frame.X = Main.rand.Next(-1, 2) * 2;
			frame.Y = Main.rand.Next(-1, 2) * 2;
			step = 0;
		}
    }

    public override void WhileInside(Entity entity)
    {
        entity.updateMax *= 2;

        entity.visualPosition += new Vector2(RandomUtil.NextFloat(Main.rand, -1, 1), RandomUtil.NextFloat(Main.rand, -1, 1));
		// An entity inside speeds up the jiggle by adding 4 to step on each update, besides
		// doubling its updateMax.
		step += 4;
    }
}
