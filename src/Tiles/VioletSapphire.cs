/*
 * An impassable gem tile with 10 health and no description that always drops a VioletSapphire item
 * when broken.
 */
using Wotansauge;
using Wotansauge.Items;
using Wotansauge.Effects;
using Microsoft.Xna.Framework;

namespace Wotansauge.Tiles;

public class VioletSapphire : Tile
{
	public override void Load()
	{   
		texture = Assets.Tiles["VioletSapphire"];
		type = Tile_Type.Impassable;
		health = 10;
		base.Load();
	}
	public override void Drop()
    {
        Item.NewItem<Items.VioletSapphire>(position);
    }
}
