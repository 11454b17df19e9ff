/*
 * Obscuring cover tile that drops a Cover item with a useCount of 1 when broken.
 */
using Wotansauge.Items;

namespace Wotansauge.Tiles;

public class Cover : Tile
{
	public override void Load()
	{
		texture = Assets.Tiles["Cover"];
		description = Assets.Descriptions["Cover"];
		type = Tile_Type.Obscured;
		health = 2;
		randomDir = false;
		base.Load();
	}

	public override void Drop()
	{
        Item.NewItem<Items.Cover>(position).useCount = 1;
    }
}
