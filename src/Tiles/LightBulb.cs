/*
 * Lit plant that drops one LightBulb item, with a 2 in 3 chance of a second.
 */
using Wotansauge.Items;
using Penumbra;

namespace Wotansauge.Tiles;

public class LightBulb : Tile
{
	public override void Load()
	{
		// base.Load runs first so visualPosition is already set when the light is placed there.
		base.Load();

		texture = Assets.Tiles["LightPlant"];
        description = Assets.Descriptions["LightBulb"];
        type = Tile_Type.Passable;
		health = 1;

		light = Main.NewLight(visualPosition);
    }

	public override void Drop()
	{
        Item.NewItem<Items.LightBulb>(position);
		if (Main.rand.Next(3) < 2) Item.NewItem<Items.LightBulb>(position);
    }
}
