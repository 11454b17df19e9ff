/*
 * A passable mushroom tile with 1 health that drops a Shroom item whenever it is broken.
 */
using Wotansauge;
using Wotansauge.Items;
using Wotansauge.Effects;
using Microsoft.Xna.Framework;

namespace Wotansauge.Tiles;

public class Shroom : Tile
{
    public override void Load()
	{   
		texture = Assets.Tiles["Shroom"];
		description = Assets.Descriptions["Shroom"];
		type = Tile_Type.Passable;
		health = 1;
		base.Load();
	}
	public override void Drop()
    {
        Item.NewItem<Items.Shroom>(position);
    }
}
