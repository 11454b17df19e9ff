/*
 * A decorative tile of type Empty with 1 health and a half-value grey colour, using one of three
 * frame rows.
 */
using System;
using Wotansauge;
using Microsoft.Xna.Framework;

namespace Wotansauge.Tiles;

public class Rubble : Tile
{
    public override void Load()
	{   
		texture = Assets.Tiles["Rubble"];
		randomDir = true;
		type = Tile_Type.Empty;
		health = 1;
		frame.Y = Main.worldRandom.Next(3) * Main.TILE_SIZE;
		color = new Color(127, 127, 127, 127);
		base.Load();
		// Set after base.Load, drawing a rotation between -π and π from Main.rand, while the frame
		// row comes from worldRandom.
		this.rotation = SharpDX.RandomUtil.NextFloat(Main.rand, -MathF.PI, MathF.PI);
	}
}
