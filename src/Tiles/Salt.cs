/*
 * An impassable salt tile with 4 health and random orientation. Breaking it drops a Salt item four
 * times in five, for Next(5) values 0 to 3.
 */
using Wotansauge;
using Wotansauge.Items;
using Wotansauge.Effects;
using Microsoft.Xna.Framework;

namespace Wotansauge.Tiles;

public class Salt : Tile
{
    public override void Load()
	{   
		texture = Assets.Tiles["Salt"];
        description = Assets.Descriptions["Salt"];
		type = Tile_Type.Impassable;
		health = 4;
		randomDir = true;
		base.Load();
	}
	public override void Drop()
    {
        if (Main.rand.Next(5) < 4)
        {
        	Item.NewItem<Items.Salt>(position);
        }
    }
}
