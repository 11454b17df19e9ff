/*
 * Impassable waste tile with 4 health, drawn at a random quarter-turn rotation.
 */
using Wotansauge.Items;

namespace Wotansauge.Tiles;

public class FlyWaste : Tile
{
	public override void Load()
	{
		texture = Assets.Tiles["FlyWaste"];
		description = Assets.Descriptions["FlyWaste"];
		type = Tile_Type.Impassable;
		health = 4;
		randomDir = true;
		base.Load();
	}
}
