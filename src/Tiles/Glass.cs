/*
 * Impassable glass that draws itself from a 3×3 sheet, showing only the edges that face
 * non-impassable neighbours, with brightness waving over time.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Wotansauge.Items;

namespace Wotansauge.Tiles;

public class Glass : Tile
{
	public int colorCount;

	public override void Load()
	{
		texture = Assets.Tiles["Glass"];
		description = Assets.Descriptions["Glass"];
		type = Tile_Type.Impassable;
		health = 4;

		base.Load();
	}

	public override void Update(GameTime gameTime)
	{
		base.Update(gameTime);

		// Brightness runs from 64 to 192 in a wave that travels diagonally across the glass over
		// time.
		colorCount = (int)(Math.Sin(((position.X + position.Y) * 5) + gameTime.TotalGameTime.TotalMilliseconds * 0.0025f) * 64 + 128);
		color = new Color(colorCount, colorCount, colorCount, 255);
	}

	public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
	{
		if (shouldDraw)
		{
			// A cell of the sheet is drawn only for a neighbour that is not impassable. The centre
			// is this glass tile, so it is skipped, and glass fully surrounded by impassable tiles
			// draws nothing. The base Draw is not called.
			for (int y = -1; y <= 1; y++)
			{
				for (int x = -1; x <= 1; x++)
				{
					Tile tile = ReturnTile(position + new Point(x, y));
					if (tile.type != Tile_Type.Impassable)
					{
						spriteBatch.Draw(Assets.Tiles["Glass"], position.ToVector2() * Main.TILE_SIZE + new Vector2(x + (waterFrame.Y * 0.0033f), y + (waterFrame.X * 0.0033f)) * Main.TILE_SIZE, new Rectangle((x + 1) * Main.TILE_SIZE, (y + 1) * Main.TILE_SIZE, Main.TILE_SIZE, Main.TILE_SIZE), color, 0, new Vector2(Main.OFFSET), scale, SpriteEffects.None, 0);
					}
				}
			}
		}
	}
}
