/*
 * Obscuring grate that starts a map transition to the room named by target when the player enters
 * it.
 */
using Microsoft.Xna.Framework;
using Wotansauge.Rooms;

namespace Wotansauge.Tiles;

public class Grate : Tile
{
	public string target;

	public override void Load()
	{
        texture = Assets.Tiles["Grate"];
        description = Assets.Descriptions["Grate"];
        type = Tile_Type.Obscured;
		health = 9999;
		base.Load();
	}

    public override void OnEnter(Entity entity)
    {
        if (entity is Player)
        {
			// Resets the transition progress before loading the new map.
			Main.isTransitioning = true;
			Main.transition = 0;
			Main.NewMap<Rooms.Empty>(target);
        }
    }

	public override void Update(GameTime gameTime)
	{
		base.Update(gameTime);
		// Health is reset on each update, so damage does not build up across updates; only a
		// single hit of 999 or more can break the grate.
		health = 999;
	}
}
