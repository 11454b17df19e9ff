/*
 * An impassable snow tile with 3 health and random orientation, with no Drop override of its own.
 */
using Wotansauge;
using Wotansauge.Items;
using Wotansauge.Effects;
using Microsoft.Xna.Framework;

namespace Wotansauge.Tiles;

public class Snow : Tile
{
    public override void Load()
	{   
		texture = Assets.Tiles["Snow"];
        description = Assets.Descriptions["Snow"];
		type = Tile_Type.Impassable;
		health = 3;
		randomDir = true;
		base.Load();
	}
}
