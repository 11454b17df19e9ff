/*
 * Builds and runs a 128 by 128 mud level. Load sets the size and then calls GenWorld and PostGen
 * in that order. GenWorld layers three Perlin noise passes for terrain, growth and roots, then
 * clears a lit start area at the map centre and carves a rail line from a distant point to the
 * player. It then scatters rubble, places NPCs by retrying random spots, and cuts a clearing
 * around a grate. Update spawns falling particles around the view and now and then turns a drawn
 * water tile into a Fishy tile.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Penumbra;
using System;
using Wotansauge.Tiles;
using Wotansauge.NPCs;
using Wotansauge.Particles;

namespace Wotansauge.Rooms
{
    public class Mud : Map
    {
        public override void Load()
        {
            // worldSize is assigned before base.Load runs, and GenWorld later reads it for its
            // random ranges.
            worldSize = new Point(128, 128);
            base.Load();
            GenWorld();
            PostGen();
        }
        public override void GenWorld()
        {
            base.GenWorld();
            // The map is indexed [y, x], so GetLength(1) is the width and GetLength(0) is the
            // height; for 128 by 128 the player starts at (64, 64).
            player.position = new Point(map.GetLength(1) / 2, map.GetLength(0) / 2);
            var noise = new FastNoiseLite(worldRandom.Next(int.MinValue, int.MaxValue));
            noise.SetNoiseType(FastNoiseLite.NoiseType.Perlin);
            noise.SetFrequency(0.05f);
            noise.SetFractalType(FastNoiseLite.FractalType.None);
            Point ejectionPoint;
            float distance;
            for (int i = 0; i < map.GetLength(0); i++)
            {
                for (int j = 0; j < map.GetLength(1); j++)
                {
                    // Low noise gives a mixed floor. One third is Silt, and of the remaining two
                    // thirds, 2 in 5 become Mud and the rest Rock, which works out to 5/15 Silt,
                    // 4/15 Mud and 6/15 Rock. Higher bands give Mud up to 0.15, Muddied up to
                    // 0.33, and Empty above that.
                    if (noise.GetNoise(j, i) <= -0.125f)
                    {
                        if (Main.rand.Next(3) == 0)
                        {
                            Tile.NewTile<Silt>(new Point(j, i));
                        }
                        else if (Main.rand.Next(5) < 2) 
                        {
                            Tile.NewTile<Tiles.Mud>(new Point(j, i));
                        }
                        else
                        {
                            Tile.NewTile<Tiles.Rock>(new Point(j, i));
                        }
                    }
                    else if (noise.GetNoise(j, i) <= 0.15f)
                    {
                        Tile.NewTile<Tiles.Mud>(new Point(j, i));
                    }
                    else if (noise.GetNoise(j, i) <= 0.33f)
                    {
                        Tile.NewTile<Muddied>(new Point(j, i));
                    }
                    else
                    {
                        Tile.NewTile<Tiles.Empty>(new Point(j, i));
                    }
                }
            }
            noise = new FastNoiseLite(worldRandom.Next(int.MinValue, int.MaxValue));
            noise.SetNoiseType(FastNoiseLite.NoiseType.Perlin);
            noise.SetFrequency(0.025f);
            noise.SetFractalType(FastNoiseLite.FractalType.None);
            noise.SetFractalGain(0);
            for (int i = 0; i < map.GetLength(0); i++)
            {
                for (int j = 0; j < map.GetLength(1); j++)
                {
                    // This pass only overwrites tiles that the first pass made Muddied. It turns
                    // them into FlyRock one time in three and FlyWaste otherwise.
                    if (noise.GetNoise(j, i) >= 0.25f && Tile.ReturnTile(new Point(j, i)) is Muddied)
                    {
                        if (worldRandom.Next(3) == 0)
                        {
                            Tile.NewTile<FlyRock>(new Point(j, i));
                        }
                        else
                        {
                            Tile.NewTile<FlyWaste>(new Point(j, i));
                        }
                    } 
                }
            }
            noise = new FastNoiseLite(worldRandom.Next(int.MinValue, int.MaxValue));
            noise.SetNoiseType(FastNoiseLite.NoiseType.Perlin);
            noise.SetFrequency(0.04f);
            noise.SetFractalType(FastNoiseLite.FractalType.PingPong);
            noise.SetFractalGain(0);
            noise.SetFractalPingPongStrength(2.5f);
            for (int i = 0; i < map.GetLength(0); i++)
            {
                for (int j = 0; j < map.GetLength(1); j++)
                {
                    // The ping-pong pass puts Roots over whatever is already there wherever the
                    // noise is at or below -0.75.
                    if (noise.GetNoise(j, i) <= -0.75f)
                    {
                        Tile.NewTile<Roots>(new Point(j, i));
                    }
                }
            }
           
            // Clears a 7 by 7 square centred on the player, and the next lines put a Lantern on
            // each of its four corners.
            for (int i = - 3; i <= 3; i++)
            {
                for (int j = - 3; j <= 3; j++)
                {
                    Tile.NewTile<Tiles.Empty>(player.position + new Point(j, i), false);
                }
            }
            Tile.NewTile<Lantern>(player.position + new Point(-3, -3), false);
            Tile.NewTile<Lantern>(player.position + new Point(-3, 3), false);
            Tile.NewTile<Lantern>(player.position + new Point(3, -3), false);
            Tile.NewTile<Lantern>(player.position + new Point(3, 3), false);
            do
            {
                ejectionPoint =  new Point(worldRandom.Next(2, worldSize.X), worldRandom.Next(0, worldSize.Y));
                // This distance is in pixel units, because the tile point is scaled by TILE_SIZE
                // and compared with visualPosition. Points are redrawn until one is at least 1024
                // away.
                distance = Vector2.Distance(ejectionPoint.ToVector2() * Main.TILE_SIZE, player.visualPosition);
                
            } while (distance < 1024);
            float p = 0;
            // Walks from the ejection point to the player in steps of 1/distance, so a distance of
            // 1024 gives about 1025 steps. Each step rounds the lerped coordinates up to a tile.
            while (p <= 1f)
            {
                Point midPoint = new Point((int)Math.Ceiling(MathHelper.Lerp(ejectionPoint.X, player.position.X, p)),
                    (int)Math.Ceiling(MathHelper.Lerp(ejectionPoint.Y, player.position.Y, p)));
                for (int i = - 1; i <= 1; i++)
                {
                    for (int j = - 1; j <= 1; j++)
                    {
                        // Each of the nine cells around the step has a 2 in 8 chance of being
                        // cleared. Rail cells are skipped so earlier track is not erased.
                        if (worldRandom.Next(8) < 2 && Tile.ReturnTile(midPoint + new Point(j, i)) is not Rail)
                            Tile.NewTile<Tiles.Empty>(midPoint + new Point(j, i), false);
                    }
                }
                Tile.NewTile<Rail>(midPoint);
                p += 1f / distance;
            }
            // Makes (128 + 128) * 4 = 1024 attempts and places Rubble only where the tile type is
            // already Empty.
            for (int i = 0; i < (worldSize.X + worldSize.Y) * 4; i++)
            {
                var pos = new Point(worldRandom.Next(1, worldSize.X - 1), worldRandom.Next(1, worldSize.Y - 1));
                if (Tile.ReturnTile(pos).type == Tile_Type.Empty)
                    Tile.NewTile<Rubble>(pos, false);
            }
            for (int i = 0; i < 4; i++)
            {
                var pos = new Point(worldRandom.Next(1, worldSize.X), worldRandom.Next(1, worldSize.X));
                Tile tile = Tile.ReturnTile(pos);
                // A rejected spot decrements i so the loop retries. This means exactly 4 statues
                // are placed, each at least 28 tiles from the player and not on impassable or Rail
                // tiles. There is no cap on retries. Both coordinates are drawn from the
                // worldSize.X range.
                if (tile.type == Tile_Type.Impassable || Vector2.Distance(pos.ToVector2(), player.position.ToVector2()) < 28f || tile is Rail)
                {
                    i--;
                    continue;
                }
                NPC.NewNPC<Statue>(pos);
            }
            for (int i = 0; i < 8; i++)
            {
                var pos = new Point(worldRandom.Next(1, worldSize.X), worldRandom.Next(1, worldSize.X));
                Tile tile = Tile.ReturnTile(pos);
                // Same retry scheme as the statues, placing 8 Gulpers at least 16 tiles from the
                // player.
                if (tile.type == Tile_Type.Impassable || Vector2.Distance(pos.ToVector2(), player.position.ToVector2()) < 16f || tile is Rail)
                {
                    i--;
                    continue;
                }
                NPC.NewNPC<Gulper>(pos);
            }
            for (int i = 0; i < 14; i++)
            {
                var pos = new Point(worldRandom.Next(1, worldSize.X), worldRandom.Next(1, worldSize.X));
                Tile tile = Tile.ReturnTile(pos);
                // Same retry scheme, placing 14 Krabs at least 16 tiles from the player.
                if (tile.type == Tile_Type.Impassable || Vector2.Distance(pos.ToVector2(), player.position.ToVector2()) < 16f || tile is Rail)
                {
                    i--;
                    continue;
                }
                NPC.NewNPC<Krab>(pos);
            }
            Point grateLocation;
            do
            {
                // The range 2 to 125 keeps the 5 by 5 clearing inside the map: 2 - 2 = 0 and 125 +
                // 2 = 127. Spots are redrawn until one is at least 48 tiles from the player.
                grateLocation = new Point(worldRandom.Next(2, worldSize.X - 2), worldRandom.Next(2, worldSize.X - 2));
            } while (Vector2.Distance(Tile.ReturnTile(grateLocation).position.ToVector2(), player.position.ToVector2()) < 48);
            for (int i = -2; i <= 2; i++)
            {
                for (int j = -2; j <= 2; j++)
                {
                    // The centre cell becomes a Grate whose target is the full type name of
                    // another room, and the other 24 cells are cleared to Empty.
                    if (i == 0 && j == 0)
                        ((Grate)Tile.NewTile<Grate>(grateLocation + new Point(j, i), false)).target = "Wotansauge.Rooms.Glass";
                    else
                        Tile.NewTile<Tiles.Empty>(grateLocation + new Point(j, i), false);
                }
            }
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // About one call in 45 drops a Droplet from the top edge of the back buffer, at a
            // random x within its width around the player. Its last argument is 15 times 1 to 11,
            // giving 15 to 165.
            if (Main.rand.Next(45) == 0)
                Particle.NewParticle<Droplet>(
                new Vector2(
                    player.visualPosition.X + Main.rand.Next(-Main.graphics.PreferredBackBufferWidth / 2, Main.graphics.PreferredBackBufferWidth / 2),
                    player.visualPosition.Y - Main.graphics.PreferredBackBufferHeight / 2), new Vector2(0, 4), 15 * Main.rand.Next(1, 12));
            // About one call in 200 drops a Rock the same way, with its last argument from 40 to
            // 119.
            if (Main.rand.Next(200) == 0)
                Particle.NewParticle<Particles.Rock>(
                new Vector2(
                    player.visualPosition.X + Main.rand.Next(-Main.graphics.PreferredBackBufferWidth / 2, Main.graphics.PreferredBackBufferWidth / 2),
                    player.visualPosition.Y - Main.graphics.PreferredBackBufferHeight / 2), new Vector2(0, 4), 120 + Main.rand.Next(-80, 0));
            Main.waterWave += 5;
            // The roll passes only when the whole milliseconds of game time are a multiple of 100
            // and worldRandom also hits its 1 in 64 chance.
            if (worldRandom.Next(64) == 0 && (int)gameTime.TotalGameTime.TotalMilliseconds % 100 == 0)
            {

                int attempts = 100;
                // The pre-decrement gives 99 tries. Setting attempts to 0 after a placement ends
                // the loop, so at most one Fishy spawns per pass.
                while (--attempts > 0)
                {
                    Point pos = new Point(worldRandom.Next(1, map.GetLength(1) - 1), worldRandom.Next(1, map.GetLength(1) - 1));
                    Tile tile = Tile.ReturnTile(pos);
                    if (tile is Water && tile.shouldDraw)
                    {
                        Tile.NewTile<Fishy>(pos);
                        attempts = 0;
                    }
                       
                }
            }
        }
        public override void PostGen()
        {
            base.PostGen();
            // Lights the player's drawn position, offset by drawOffset, once generation is done.
            Main.NewLight(player.visualPosition + player.drawOffset, 3);
        }
    }
}
