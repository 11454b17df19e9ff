/*
 * Passable rubble, drawn with a random sprite row and rotation, that can leave Wood when broken.
 */
using Microsoft.Xna.Framework;
using Wotansauge.Items;

namespace Wotansauge.Tiles;

public class BioRubble : Tile
{
	public override void Load()
	{
		texture = Assets.Tiles["BioRubble"];
		description = "";
		randomDir = true;
		type = Tile_Type.Passable;
		health = 1;
		frame.Y = Main.worldRandom.Next(3) * Main.TILE_SIZE;
		base.Load();
	}

	public override void Drop()
	{
		base.Drop();

		// Next(5) gives 0..4, so the check passes for 4 of 5 values, an 80% chance.
		if (Main.rand.Next(5) <= 3) Item.NewItem<Wood>(position);
    }
}
