/*
 * A passable tile with 2 health that drops a Shroom item when broken. It draws a half-transparent
 * mud layer beneath its sprite and moves the mud's source rectangle every 45 updates.
 */
using Wotansauge;
using Wotansauge.Items;
using Wotansauge.Effects;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Tiles;

public class Pumpkin : Tile
{
    public int step;
    public Point mudFrame;
	public override void Load()
	{   
		texture = Assets.Tiles["Pumpkin"];
		description = Assets.Descriptions["Pumpkin"];
		type = Tile_Type.Passable;
		health = 2;
		base.Load();
		// Half of pumpkins are flipped, and about one in three uses the second frame row.
		flip = Main.rand.Next(0, 2) == 0 ? true : false;
		frame.Y = Main.rand.Next(0, 3) == 0 ? Main.TILE_SIZE : 0;
	}
	public override void Drop()
    {
		Item.NewItem<Items.Shroom>(position);
    }
	public override void Update(GameTime gameTime)
	{
		base.Update(gameTime);
		step += 1;
		if (step >= 45)
		{
			// Each offset is -2, 0 or 2 pixels, which gives nine possible positions for the mud
			// source rectangle.
			mudFrame.X = Main.rand.Next(-1, 2) * 2;
			mudFrame.Y = Main.rand.Next(-1, 2) * 2;
			step = 0;
		}
	}
	public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
	{
		// The mud is drawn before base.Draw, so with in-order batching the pumpkin sprite appears
		// on top of it.
		spriteBatch.Draw(Assets.Tiles["Muddied"], visualPosition, new Rectangle(mudFrame, new Point(Main.TILE_SIZE)), new Color(128, 128, 128, 128), 0, new Vector2(Main.OFFSET), scale, 0, 0);
		base.Draw(gameTime, spriteBatch);
	}
}
