/*
 * Impassable mud with a random quarter-turn, and a 1 in 5 chance of dropping a Mud item when
 * broken.
 */
using Wotansauge.Items;

namespace Wotansauge.Tiles;

public class Mud : Tile
{
	public override void Load()
	{
		texture = Assets.Tiles["Mud"];
		description = Assets.Descriptions["Mud"];
		type = Tile_Type.Impassable;
		health = 2;
		randomDir = true;
		base.Load();
	}

	public override void Drop()
	{
        if (Main.rand.Next(5) < 1) Item.NewItem<Items.Mud>(position);
    }
}
