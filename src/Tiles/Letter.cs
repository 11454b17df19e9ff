/*
 * Impassable, indestructible tile that shows one character from the text font texture.
 */
using Microsoft.Xna.Framework;

namespace Wotansauge.Tiles;

public class Letter : Tile
{
	public char letter = 'A';

	public override void Load()
	{
		texture = Assets.TxtFont;
		description = "";
		type = Tile_Type.Impassable;
		health = 999;
		base.Load();
	}

	public override void Update(GameTime gameTime)
	{
		base.Update(gameTime);

		// Picks the font column by the letter's offset from 'A'; for example 'C' gives x = 2T.
		frame = new Point((letter - 'A') * Main.TILE_SIZE, 0);
	}

	public static Tile NewLetter(Point p, char letter)
	{
		// canWaterLog is false, so a letter placed on water does not inherit water state.
		Letter l = (Letter)NewTile<Letter>(p, false);
		l.letter = letter;
		return l;
	}
}
