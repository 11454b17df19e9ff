/*
 * Lit fireplace whose light flickers and whose sprite cycles through four rows, and which drops a
 * Fireplace item when broken.
 */
using Microsoft.Xna.Framework;
using Wotansauge.Items;
using Penumbra;

namespace Wotansauge.Tiles;

public class Fireplace : Tile
{
	public int lightPulse;
	
	public override void Load()
	{
		texture = Assets.Tiles["Fireplace"];
		description = Assets.Descriptions["Fireplace"];
		type = Tile_Type.Passable;
		health = 1;

		light = Main.NewLight(position.ToVector2() * Main.TILE_SIZE, 1.5f);
		base.Load();
	}

	public override void Update(GameTime gameTime)
	{
		base.Update(gameTime);

		// On every sixth update the light scale is re-rolled to 8T..8T+15, times
		// Main.lightScaleMultiplier, and the frame steps through rows 0..3.
		if (++lightPulse > 5)
		{
			light.Scale = new Vector2(Main.rand.Next(Main.TILE_SIZE * 8, Main.TILE_SIZE * 8 + 16)) * Main.lightScaleMultiplier;
			lightPulse = 0;

			frame.Y += Main.TILE_SIZE;
			if (frame.Y > Main.TILE_SIZE * 3) frame.Y = 0;
		}
	}

	public override void Drop()
	{
        Item.NewItem<Items.Fireplace>(position);
	}
}
