/*
 * An impassable root tile with 3 health. Breaking it drops Wood three times in five, because
 * Next(5) < 3 holds for 0, 1 and 2.
 */
using Wotansauge;
using Wotansauge.Items;
using Wotansauge.Effects;
using Microsoft.Xna.Framework;

namespace Wotansauge.Tiles;

public class Roots : Tile
{
    public override void Load()
	{   
		texture = Assets.Tiles["Root"];
		description = Assets.Descriptions["Roots"];
		type = Tile_Type.Impassable;
		health = 3;
		base.Load();
	}
	public override void Drop()
    {
        if (Main.rand.Next(5) < 3)
        {
        	Item.NewItem<Wood>(position);
        }
    }
}
