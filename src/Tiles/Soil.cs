/*
 * A passable soil tile with 1 health. After a long delay it may sprout a Shroom, and it turns to
 * Rubble three times in five when an entity enters it.
 */
using Wotansauge;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Tiles;

public class Soil : Tile
{
	public int step = 0;
	public override void Load()
	{   
		texture = Assets.Tiles["Soil"];
		description = Assets.Descriptions["Soil"];
		color = new Color(128, 128, 128, 128);
		type = Tile_Type.Passable;
		health = 1;
		// A random start from 0 to 1799 staggers growth, so soil tiles placed together don't reach
		// the threshold at the same time.
		step = Main.rand.Next(0, 1800);
		base.Load();
	}
	public override void Update(GameTime gameTime)
	{
		base.Update(gameTime);
		step += 1;
		// Past 7200, every 600th step has a 1 in 5 chance; a tile that starts at 0 gets its first
		// chance at step 7800.
		if (step > 7200 && step % (60 * 10) == 0 && Main.rand.Next(5) == 0)
		{
			NewTile<Shroom>(position, true);
		}
	}
	public override void OnEnter(Entity entity)
	{
		base.OnEnter(entity);
		if (Main.rand.Next(5) < 3)
		{
			NewTile<Rubble>(position, true);
		}
	}
}
