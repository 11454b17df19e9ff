/*
 * An impassable silt tile with 2 health and random orientation, with no Drop override of its own.
 */
using Wotansauge;
using Wotansauge.Items;
using Wotansauge.Effects;
using Microsoft.Xna.Framework;

namespace Wotansauge.Tiles;

public class Silt : Tile
{
	public override void Load()
	{   
		texture = Assets.Tiles["Silt"];
        description = Assets.Descriptions["Silt"];
		type = Tile_Type.Impassable;
		health = 2;
		randomDir = true;
		base.Load();
	}
}
