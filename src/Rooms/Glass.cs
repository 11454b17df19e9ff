/*
 * Generates a 128 by 128 room from ping-pong fractal OpenSimplex2 noise, with glass where the
 * noise is at most 0.25 and empty tiles elsewhere. It then cuts a 7 by 7 clearing around the
 * centred player, with lanterns at its corners. Next it lays a rail line from a random far point
 * back to the player, randomly carving tiles beside the line, and scatters rubble on Empty-type
 * tiles. Updates occasionally add droplets, and PostGen places a light at the player.
 */
using System;
using Wotansauge;
using Wotansauge.Tiles;
using Wotansauge.NPCs;
using Wotansauge.Particles;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Wotansauge.Rooms;

public class Glass : Map
{
    public override void Load()
	{
		worldSize = new Point(128);
        base.Load();
        GenWorld();
        PostGen();
    }
    public override void GenWorld()
    {
        base.GenWorld();
        // The loops below treat map dimension 0 as rows (y) and dimension 1 as columns (x), so
        // this is the centre tile.
        player.position = new Point(map.GetLength(1) / 2, map.GetLength(0) / 2);

        // Seeding from worldRandom ties the noise to the world's random sequence.
        FastNoiseLite noise = new FastNoiseLite(worldRandom.Next(int.MinValue, int.MaxValue));
        noise.SetNoiseType(FastNoiseLite.NoiseType.OpenSimplex2);
        noise.SetFrequency(0.015f);
        noise.SetFractalType(FastNoiseLite.FractalType.PingPong);
        noise.SetFractalLacunarity(0);
        noise.SetFractalPingPongStrength(5);
        for (int i = 0; i < map.GetLength(0); i++)
        {
            for (int j = 0; j < map.GetLength(1); j++)
            {
                if (noise.GetNoise(j, i) <= 0.25f)
                {
                    Tile.NewTile<Wotansauge.Tiles.Glass>(new Point(j, i));
                }
                else
                {
                    Tile.NewTile<Wotansauge.Tiles.Empty>(new Point(j, i));
                }
            }
        }
        // Overwrites the square from -3 to +3 on both axes around the player with empty tiles,
        // whatever the noise put there.
        for (int i = -3; i <= 3; i++)
        {
            for (int j = -3; j <= 3; j++)
            {
                Tile.NewTile<Wotansauge.Tiles.Empty>(player.position + new Point(j, i), false);
            }
        }
        Tile.NewTile<Lantern>(player.position + new Point(-3, -3), false);
        Tile.NewTile<Lantern>(player.position + new Point(-3, 3), false);
        Tile.NewTile<Lantern>(player.position + new Point(3, -3), false);
        Tile.NewTile<Lantern>(player.position + new Point(3, 3), false);
        Point destination;
        float distance;
        do
        {
            // x is drawn from 2 to worldSize.X - 1 and y from 0 to worldSize.Y - 1.
            destination = new Point(worldRandom.Next(2, worldSize.X), worldRandom.Next(0, worldSize.Y));
            // The distance is in pixels: the destination tile scaled by TILE_SIZE against the
            // player's visual position. The loop retries until it is at least 32 * 32 = 1024.
            distance = Vector2.Distance(destination.ToVector2() * Main.TILE_SIZE, player.visualPosition);
        } while (distance < 32f * 32f);
        // The step is 1 over the pixel distance, so a 1500-pixel distance gives about 1500
        // samples, and many of them round to the same tile.
        for (float i = 0; i <= 1f; i += 1f / distance)
        {
            // Lerps from the destination at t = 0 toward the player's tile as t nears 1, rounding
            // both coordinates up with Ceiling.
            Point position = new Point((int)Math.Ceiling(MathHelper.Lerp(destination.X, player.position.X, i)), (int)Math.Ceiling(MathHelper.Lerp(destination.Y, player.position.Y, i)));
            for (int j = -1; j <= 1; j++)
            {
                for (int k = -1; k <= 1; k++)
                {
                    // Each of the 9 tiles around the sample has a 2 in 8 chance of being cleared.
                    // Tiles that are already Rail are skipped so earlier track is kept.
                    if (worldRandom.Next(8) < 2 && !(Tile.ReturnTile(position + new Point(k, j)) is Rail))
                    {
                        Tile.NewTile<Wotansauge.Tiles.Empty>(position + new Point(k, j), false);
                    }
                }
            }
            Tile.NewTile<Wotansauge.Tiles.Rail>(position);
        }
        // Makes (128 + 128) * 8 = 2048 attempts on random tiles, leaving out the one-tile border.
        // Only tiles of type Empty get rubble, so attempts that land elsewhere place nothing.
        for (int i = 0; i < (worldSize.X + worldSize.Y) * 8; i++)
        {
            Point pos = new Point(worldRandom.Next(1, worldSize.X - 1), worldRandom.Next(1, worldSize.Y - 1));
            if (Tile.ReturnTile(pos).type == Tile_Type.Empty)
            {
                Tile.NewTile<Rubble>(pos, false);
            }
        }
    }
    public override void Update(GameTime gameTime)
    {
        base.Update(gameTime);
        // A 1 in 45 chance per update, much sparser than the Empty room's 1 in 2.
        if (Main.rand.Next(45) == 0)
        {
            Particle.NewParticle<Droplet>(new Vector2(player.visualPosition.X + Main.rand.Next(-Main.graphics.PreferredBackBufferWidth / 2, Main.graphics.PreferredBackBufferWidth / 2), player.visualPosition.Y - Main.graphics.PreferredBackBufferHeight / 2), new Vector2(0, 4), 15 * Main.rand.Next(1, 12));
        }
    }
    public override void PostGen()
    {
        base.PostGen();
        Main.NewLight(player.visualPosition + player.drawOffset, 3f);
    }
}
