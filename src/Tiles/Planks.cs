/*
 * Impassable planks with 3 health, facing either upright or turned half a turn.
 */
using Microsoft.Xna.Framework;
using Wotansauge.Items;

namespace Wotansauge.Tiles;

public class Planks : Tile
{
	public override void Load()
	{
		texture = Assets.Tiles["Planks"];
        description = Assets.Descriptions["Planks"];
		type = Tile_Type.Impassable;
		health = 3;
		// Rotation is set directly with a half-turn chance, and randomDir stays false, so
		// base.Load keeps this choice.
		rotation = Main.worldRandom.Next(2) == 0 ? MathHelper.Pi : 0;
		base.Load();
	}
}
