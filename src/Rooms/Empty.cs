/*
 * Builds a 64 by 64 room with the player at its centre and a Lantern on every fourth tile along
 * both axes. After generation and PostGen it spawns a Wanderer beside the player. Each update has
 * a one in two chance of adding a falling droplet particle.
 */
using Wotansauge;
using Wotansauge.Tiles;
using Wotansauge.NPCs;
using Wotansauge.Particles;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Wotansauge.Rooms;

public class Empty : Map
{
    public override void Load()
	{
		worldSize = new Point(64);
        base.Load();
        GenWorld();
        PostGen();
        // This runs after GenWorld, so player.position is already the centre (32, 32) and the
        // Wanderer appears at (38, 32).
        NPC.NewNPC<Wanderer>(player.position + new Point(6, 0));
    }
    public override void GenWorld()
    {
        base.GenWorld(); 
        Point center = new Point(worldSize.X / 2, worldSize.Y / 2);
        player.position = center;
        for (int i = 0; i < worldSize.Y; i++)
        {
            for (int j = 0; j < worldSize.X; j++)
            {
                // The indices 0, 4, ..., 60 pass, which gives 16 per row and 256 lanterns in
                // total.
                if (j % 4 == 0 && i % 4 == 0)
                {
                    Tile.NewTile<Lantern>(new Point(j, i));
                }
            }
        }
    }
    public override void Update(GameTime gameTime)
    {
        base.Update(gameTime);
        if (Main.rand.Next(2) == 0)
        {
            // The droplet starts half a back buffer height above the player's visual position, at
            // a random horizontal offset of up to half the buffer width on either side, with
            // velocity (0, 4); the third argument is 15 times 1 to 11, so 15 to 165.
            Particle.NewParticle<Droplet>(new Vector2(player.visualPosition.X + Main.rand.Next(-Main.graphics.PreferredBackBufferWidth / 2, Main.graphics.PreferredBackBufferWidth / 2), player.visualPosition.Y - Main.graphics.PreferredBackBufferHeight / 2), new Vector2(0, 4), 15 * Main.rand.Next(1, 12));
        }
    }
}
