/*
 * A passable lantern tile with 1 health that creates a light at its pixel position on load. Every
 * sixth update it rescales that light to a random 178 to 199 times lightScaleMultiplier and moves
 * its frame down one row. It drops a SeaLantern item when broken.
 */
using Wotansauge;
using Microsoft.Xna.Framework;
using Wotansauge.Effects;
using Wotansauge.Particles;
using Microsoft.Xna.Framework.Graphics;
using Penumbra;

namespace Wotansauge.Tiles;

public class SeaLantern : Tile
{
	public int lightPulse;
	public override void Load()
	{   
		texture = Assets.Tiles["SeaLantern"];
		description = Assets.Descriptions["Lantern"];
		type = Tile_Type.Passable;
		health = 1;
		light = Main.NewLight(position.ToVector2() * Main.TILE_SIZE, 1);
		base.Load();
	}
	public override void Update(GameTime gameTime)
	{
		base.Update(gameTime);
		lightPulse += 1;
		// lightPulse counts 1 to 6; the sixth update passes the check and resets it to 0.
		if (lightPulse > 5)
		{
			light.Scale = new Vector2(Main.rand.Next(178, 200)) * Main.lightScaleMultiplier;
			lightPulse = 0;
			frame.Y += Main.TILE_SIZE;
		}
	}
    public override void Drop()
    {
		Item.NewItem<Items.SeaLantern>(position);
    }
}
