/*
 * Builds and runs a square cave level 144 tiles on a side. Load sets the size, calls the base
 * loader, generates terrain, then calls PostGen, which adds a light at the player. Generation runs
 * in layers: a fractal simplex pass picks each tile's kind, a cellular pass opens impassable
 * tiles, a square is cleared around the centred player, then rubble, fly rocks, lanterns and one
 * rail line are placed. Update randomly spawns spit tiles near the player plus star and
 * falling-rock particles.
 */
using Microsoft.Xna.Framework;

using Wotansauge.Tiles;
using Wotansauge.Particles;

using static SharpDX.RandomUtil;

namespace Wotansauge.Rooms
{
	public class Flycave : Map
	{
		public override void Load()
		{
			// Point(144) sets both X and Y; GenWorld reads worldSize for spawn bounds and counts.
			worldSize = new Point(144);
			base.Load();
			GenWorld();

			PostGen();
		}

		public override void GenWorld()
		{
			base.GenWorld();
            FastNoiseLite noise = new FastNoiseLite(worldRandom.Next(int.MinValue, int.MaxValue));
            noise.SetNoiseType(FastNoiseLite.NoiseType.OpenSimplex2);
            noise.SetFrequency(0.03f);
            noise.SetFractalGain(0.5f);
            noise.SetFractalLacunarity(2f);
            noise.SetFractalOctaves(5);

			for (int y = 0; y < map.GetLength(0); ++y)
			{
				for (int x = 0; x < map.GetLength(1); ++x)
				{
					// Bands are tested in order, so a tile takes the first it fits: at most -0.215
					// is rock, then fly waste up to a random 0–0.1 cut, empty up to a random
					// 0.6–0.7 cut, muddied to 0.825 and mud to 0.9. Above that, Next(5) >= 4 gives
					// mud one time in five and roots otherwise. The random cuts are drawn again
					// for each tile, so band edges are ragged.
					if (noise.GetNoise(x, y) <= -0.215f)
					{
						map[y, x] = new Tiles.Rock();
					}
					else if (noise.GetNoise(x, y) <= worldRandom.NextFloat(0f, 0.1f))
					{
						map[y, x] = new FlyWaste();
					}
					else if (noise.GetNoise(x, y) <= worldRandom.NextFloat(0.6f, 0.7f))
					{
						map[y, x] = new Tiles.Empty();
					}
					else if (noise.GetNoise(x, y) <= 0.825f)
					{
						map[y, x] = new Muddied();
					}
					else if (noise.GetNoise(x, y) <= 0.9f)
					{
						map[y, x] = new Tiles.Mud();
					}
					else
					{
						map[y, x] = Main.worldRandom.Next(5) >= 4 ? new Tiles.Mud() : new Roots();
					}
					// The map is indexed [row, column], so position is (x, y).
					map[y, x].position = new Point(x, y);
					map[y, x].Load();

				}
			}

			noise = new FastNoiseLite(worldRandom.Next(int.MinValue, int.MaxValue));
            noise.SetNoiseType(FastNoiseLite.NoiseType.Cellular);
			noise.SetFrequency(0.065f);
            noise.SetFractalGain(1f);
            noise.SetFractalLacunarity(0f);
            noise.SetFractalOctaves(1);

			for (int y = 0; y < map.GetLength(0); ++y)
			{
				for (int x = 0; x < map.GetLength(1); ++x)
				{
					Tile tile = Tile.ReturnTile(new Point(x, y));
					// Only impassable tiles change; where the cellular value is above -0.425 they
					// become empty, carving openings.
					if (noise.GetNoise(x, y) > -0.425f && tile.type == Tile_Type.Impassable)
					{
						Tile.NewTile<Tiles.Empty>(new Point(x, y), true, "");
					}
				}
			}

			// For 144 tiles this is (72, 72); the 7×7 square around it is cleared.
			player.position = new Point(map.GetLength(1) / 2, map.GetLength(0) / 2);
            for (int y = -3; y <= 3; ++y)
            {
                for (int x = -3; x <= 3; ++x)
                {
                    Tile.NewTile<Tiles.Empty>(player.position + new Point(x, y), false, "");
                }
            }

			// Places exactly (144 + 144) * 16 = 4608 rubble tiles on empty interior cells; each
			// miss undoes the increment so the draw is retried.
			for (int i = 0; i < (worldSize.X + worldSize.Y) * 16; ++i)
			{
				Point spawnPos = new Point(worldRandom.Next(1, worldSize.X - 1), worldRandom.Next(1, worldSize.Y - 1));
				if (Tile.ReturnTile(spawnPos).type == Tile_Type.Empty)
				{
					Tile.NewTile<Rubble>(spawnPos, false, "");
				}
				else
				{
					--i;
				}
			}

			// Counting fly waste first caps the fly rock target at min(1152, count), so the retry
			// loop has a count that the existing fly waste can fill.
			int flyWaste = 0;
			for (int y = 1; y < worldSize.Y - 1; ++y)
			{
				for (int x = 1; x < worldSize.X - 1; ++x)
				{
					if (map[y, x] is FlyWaste) ++flyWaste;
				}
			}

			for (int i = 0; i < MathHelper.Min((worldSize.X + worldSize.Y) * 4, flyWaste); ++i)
			{
				Point spawnPos = new Point(worldRandom.Next(1, worldSize.X - 1), worldRandom.Next(1, worldSize.Y - 1));
				if (Tile.ReturnTile(spawnPos) is FlyWaste)
				{
					Tile.NewTile<FlyRock>(spawnPos, false, "");
				}
				else
				{
					--i;
				}
			}


			// Lanterns sit on the four corners of the cleared square.
			Tile.NewTile<Lantern>(player.position + new Point(-3, -3), false, "");
			Tile.NewTile<Lantern>(player.position + new Point(-3, 3), false, "");
			Tile.NewTile<Lantern>(player.position + new Point(3, -3), false, "");
			Tile.NewTile<Lantern>(player.position + new Point(3, 3), false, "");

			for (int i = 0; i < 1; ++i)
			{
				Point start = new Point(worldRandom.Next(0, worldSize.X), worldRandom.Next(0, worldSize.Y));
				float startDist = Vector2.Distance(start.ToVector2() * Main.TILE_SIZE, player.visualPosition);
				// The step is one over the start distance, measured in scaled units rather than
				// tiles, so consecutive truncated lerp points repeat and the rail has no gaps; a
				// rail replacing a water tile keeps its water flag.
				for (float t = 0; t <= 1f; t += 1f / startDist)
				{
					Point railPos = new Point((int)MathHelper.Lerp(start.X, player.position.X, t), (int)MathHelper.Lerp(start.Y, player.position.Y, t));
					if (Tile.ReturnTile(railPos).waterTile)
					{
						Tile.NewTile<Rail>(railPos, true, "").waterTile = true;
					}
					else
					{
						Tile.NewTile<Rail>(railPos, true, "");
					}
				}
			}
		}

		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);

			if (Main.rand.Next(10) == 0)
			{
				Point spawnPos = new Point(worldRandom.Next(1, worldSize.X - 1), worldRandom.Next(1, worldSize.X - 1));
				// One update in ten tries a spawn; spit lands only within 20 tiles, on an empty
				// tile, and never on the player.
				if (Vector2.Distance(spawnPos.ToVector2(), Main.player.position.ToVector2()) < 20f && Tile.ReturnTile(spawnPos).type == Tile_Type.Empty && spawnPos != Main.player.position)
				{
					Tile.NewTile<FlySpit>(spawnPos, true, "");
				}
			}

			if (Main.rand.Next(50) == 0)
			{
				Particle.NewParticle<Star>
				(
					new Vector2(Main.camPos.X, Main.camPos.Y) +
					new Vector2(Main.rand.Next(Main.graphics.PreferredBackBufferWidth), Main.rand.Next(Main.graphics.PreferredBackBufferHeight)),
					new Vector2(0, Main.rand.NextFloat(-2f, -1.5f)),
					999,
					""
				).rotation = Main.rand.Next(360);
			}

			if (Main.rand.Next(200) == 0)
			{
				// One update in 200 drops a rock along the top screen edge above the player; the
				// third argument falls in 40–119.
				Particle.NewParticle<Particles.Rock>(new Vector2(player.visualPosition.X + Main.rand.Next(-Main.graphics.PreferredBackBufferWidth / 2, Main.graphics.PreferredBackBufferWidth / 2), player.visualPosition.Y - Main.graphics.PreferredBackBufferHeight / 2), new Vector2(0, 4f), 120 + Main.rand.Next(-80, 0), "");
			}
		}

		public override void PostGen()
		{
			base.PostGen();
			Main.NewLight(player.visualPosition + player.drawOffset, 3f);
		}
	}
}
