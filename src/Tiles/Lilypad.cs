/*
 * Lit lilypad on water whose light follows its bobbing sprite, and which drops a LightBulb item
 * when broken.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Wotansauge.Items;
using Penumbra;

namespace Wotansauge.Tiles;

public class Lilypad : Tile
{
	public int counter, direction;

	public override void Load()
	{
		// base.Load runs first so the light is created at the already set visualPosition.
		base.Load();

		texture = Assets.Tiles["Lilypad"];
		description = Assets.Descriptions["Lilypad"];
        waterTile = true;
		waterMoveMultiplier = 1;
		direction = Main.worldRandom.Next(2) == 0 ? 1 : -1;
        type = Tile_Type.Passable;
		health = 1;

		light = Main.NewLight(visualPosition);
    }

	public override void Update(GameTime gameTime)
	{
		base.Update(gameTime);

		// Keeps the light on the sprite as the water wobble moves it.
		light.Position = visualPosition;
	}

	public override void Drop()
	{
        Item.NewItem<Items.LightBulb>(position);
	}

	public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
	{
		base.Draw(gameTime, spriteBatch);
	}
}
