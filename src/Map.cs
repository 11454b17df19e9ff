/*
 * Abstract base for a game level: a tile grid plus per-level lists of NPCs, items, particles and
 * texts. Load resets those lists, seeds a random generator from Main.seed and clears the shared
 * lighting. GenWorld fills a worldSize grid with empty tiles, and PostGen places the player in
 * pixels and centers the camera on them.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Penumbra;

namespace Wotansauge
{
    public abstract class Map
    {
        public int seed;
        public List<NPC> npcs;
        public List<Item> items;
        public List<Particle> particles;
        public List<Text> texts;
        /// <summary>
        /// Indexed [y, x], rows first.
        /// </summary>
        public Tile[,] map;
        public Point worldSize;

        /// <summary>
        /// Ref returns, so assigning through lighting or player replaces Main's own fields.
        /// </summary>
        public ref PenumbraComponent lighting => ref Main.lighting;
        public ref Player player => ref Main.player;
        public Random worldRandom;

        public virtual void Load()
        {
            npcs = new List<NPC>();
            items = new List<Item>();
            particles = new List<Particle>();
            texts = new List<Text>();
            // Uses Main.seed, not the seed field.
            worldRandom = new Random(Main.seed);
            lighting.Lights.Clear();
            lighting.AmbientColor = Color.Black;
        }

        public virtual void GenWorld()
        {
            // worldSize must be set before this runs.
            map = new Tile[worldSize.Y, worldSize.X];
            for (int y = 0; y < worldSize.Y; y++)
            {
                for (int x = 0; x < worldSize.X; x++)
                {
                    Tile.NewTile<Tiles.Empty>(new Point(x, y), true);
                }
            }
        }

        public virtual void PostGen()
        {
            // Tile coordinates become pixels; with TILE_SIZE 16, tile (3,2) becomes (48,32).
            player.visualPosition = player.position.ToVector2() * Main.TILE_SIZE;
            player.newPosition = player.visualPosition;

            // Subtracting half the back buffer centers the player; at 1280x720 this subtracts
            // (640,360).
            Main.camPos = new Vector3(player.visualPosition, 0f) - new Vector3((Main.graphics.PreferredBackBufferWidth / 2), (Main.graphics.PreferredBackBufferHeight / 2), 0f);
        }

        /// <summary>
        /// Does nothing unless a subclass overrides it.
        /// </summary>
        public virtual void Update(GameTime gameTime)
        {

        }
    }
}
