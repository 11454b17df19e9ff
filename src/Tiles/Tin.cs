/*
 * An impassable tin ore tile with 5 health and random orientation. Breaking it drops a Tin item
 * four times in five, for Next(5) values 0 to 3.
 */
using Wotansauge;
using Wotansauge.Items;
using Wotansauge.Effects;
using Microsoft.Xna.Framework;

namespace Wotansauge.Tiles;

public class Tin : Tile
{
	public override void Load()
	{   
		texture = Assets.Tiles["TinOre"];
        description = Assets.Descriptions["Tin"];
		type = Tile_Type.Impassable;
		health = 5;
		randomDir = true;
		base.Load();
	}
	public override void Drop()
    {
        if (Main.rand.Next(5) < 4)
        {
        	Item.NewItem<Items.Tin>(position);
        }
    }
}
