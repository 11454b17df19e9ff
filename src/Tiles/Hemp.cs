/*
 * Passable hemp plant that has a 2 in 3 chance to drop Cloth when broken (Next(3) < 2).
 */
using Wotansauge.Items;

namespace Wotansauge.Tiles;

public class Hemp : Tile
{
	public override void Load()
	{
		texture = Assets.Tiles["Hemp"];
        description = Assets.Descriptions["Hemp"];
		type = Tile_Type.Passable;
		health = 1;
		base.Load();
	}

	public override void Drop()
	{
        base.Drop();

        if (Main.rand.Next(3) < 2) Item.NewItem<Cloth>(position);
    }
}
