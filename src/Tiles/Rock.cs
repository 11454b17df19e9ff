/*
 * An impassable rock tile with 3 health and random orientation. When broken it drops a Rocks item
 * two times in five, for Next(5) values 0 and 1.
 */
using Wotansauge;
using Wotansauge.Items;
using Wotansauge.Effects;
using Microsoft.Xna.Framework;

namespace Wotansauge.Tiles;

public class Rock : Tile
{
    public override void Load()
	{   
		texture = Assets.Tiles["Rocks"];
        description = Assets.Descriptions["Rocks"];
		type = Tile_Type.Impassable;
		health = 3;
		randomDir = true;
		base.Load();
	}
	public override void Drop()
    {
        if (Main.rand.Next(5) < 2)
        {
        	Item.NewItem<Rocks>(position);
        }
    }
}
