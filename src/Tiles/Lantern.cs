/*
 * Lit lantern whose light flickers and which drops a Lantern item when broken.
 */
using Microsoft.Xna.Framework;
using Wotansauge.Items;
using Penumbra;

namespace Wotansauge.Tiles;

public class Lantern : Tile
{
	public int lightPulse;

	public override void Load()
	{
		texture = Assets.Tiles["Lantern"];
		description = Assets.Descriptions["Lantern"];
		type = Tile_Type.Passable;
		health = 1;

		light = Main.NewLight(position.ToVector2() * Main.TILE_SIZE);
		base.Load();
	}

	public override void Update(GameTime gameTime)
	{
		base.Update(gameTime);

		if (++lightPulse > 5)
		{
            // On every sixth update the light scale is re-rolled to 5T+16..5T+29, times
            // Main.lightScaleMultiplier.
            light.Scale = new Vector2(Main.rand.Next(Main.TILE_SIZE * 5 + 16, Main.TILE_SIZE * 5 + 30)) * Main.lightScaleMultiplier;
			lightPulse = 0;
		}
	}

	public override void Drop()
	{
        Item.NewItem<Items.Lantern>(position);
	}
}
