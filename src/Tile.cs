/*
 * Base class for the grid cells stored in Main.map, which is indexed [y, x]. Load sets the drawn
 * position from the grid position. Update eases the drawn position back toward the grid spot,
 * applies the water wobble, picks a connecting frame from same-type neighbours and hides tiles far
 * from the player. NewTile builds a tile, loads it, carries water state over from the tile it
 * replaces and stores it. Break runs Drop and then puts Water or Empty in the cell. The event
 * hooks are empty here, so subclasses override only the ones they need.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Penumbra;
using Wotansauge.Tiles;

namespace Wotansauge;

public abstract class Tile : Thing
{
	public bool activated, randomDir, waterTile, connecting;
	public float health;
	public Point waterFrame;
	public PointLight light;
	public int pathIndex = -1;
	public Tile_Type type;
	
	/// <summary>
	/// Scales how far the water wobble shifts visualPosition on each update: 1 gives the full
	/// offset and 0.5 halves it.
	/// </summary>
	public float waterMoveMultiplier = 1;

	public Tile()
	{
		// Every tile starts with Assets.Missing, so a subclass Load that never sets a texture
		// still has something to draw.
		texture = Assets.Missing;
	}

	public override void Load()
	{
		// randomDir is read here, so subclasses must set it before calling base.Load.
		visualPosition = position.ToVector2() * Main.TILE_SIZE;
		
		if (randomDir)
		{
			// Next(4) gives 0..3, multiplied by a quarter turn; for example 2 gives π, upside
			// down.
			rotation = Main.worldRandom.Next(4) * (MathHelper.TwoPi / 4);
		}
	}

	public override void ResetEffects()
	{
		base.ResetEffects();

		// Connecting tiles reset to frame (0,0) on every reset, so Update works the frame out from
		// the current neighbours instead of keeping a stale one.
		if (connecting) frame = Point.Zero;
	}

	public override void Update(GameTime gameTime)
	{
		base.Update(gameTime);

		if (shouldDraw)
		{
			// Closes 10% of the remaining gap per update: a 10 px offset becomes 9, then 8.1,
			// until it is within 0.01 px. This is what settles the shakes from Hit.
			if (Vector2.Distance(visualPosition, position.ToVector2() * Main.TILE_SIZE) > 0.01f)
			{
				visualPosition = new Vector2(MathHelper.Lerp(visualPosition.X, position.ToVector2().X * Main.TILE_SIZE, 0.1f), MathHelper.Lerp(visualPosition.Y, position.ToVector2().Y * Main.TILE_SIZE, 0.1f));
			}
			scale = MathHelper.Lerp(scale, 1, 0.1f);

			if (waterTile)
			{
				// Recomputes waterFrame only when the whole-millisecond game time is divisible by
				// 10, for example at 1230 ms.
				if ((int)gameTime.TotalGameTime.TotalMilliseconds % 10 == 0)
				{
					// X stays within −25..25 and Y within −5..5. The phase depends on position, so
					// neighbouring tiles wobble out of step.
					waterFrame.X = (int)(Math.Sin(position.X * 0.1f + Main.waterWave * 0.00075f) * 25);
					waterFrame.Y = (int)(Math.Cos(position.Y * 0.1f + Main.waterWave * 0.00075f) * 5);
				}

				// Applied after the lerp on each update, so water tiles sit slightly displaced
				// from their grid spot by an amount that follows waterFrame.
				visualPosition -= waterFrame.ToVector2() * 0.05f * waterMoveMultiplier;
			}

			if (connecting)
			{
				Tile leftTile = ReturnTile(position + new Point(-1, 0));
				Tile rightTile = ReturnTile(position + new Point(1, 0));
				Tile upTile = ReturnTile(position + new Point(0, -1));
				Tile downTile = ReturnTile(position + new Point(0, 1));

				// Later checks overwrite earlier ones. A vertical neighbour gives (0,T) and a
				// horizontal one gives (T,0), then the corner pairs override those. With
				// neighbours above and to the right the result is (0,2T); with all four, down-left
				// wins and gives (2T,0).
				if (upTile.GetType() == GetType() || downTile.GetType() == GetType()) frame = new Point(0, Main.TILE_SIZE);
				if (leftTile.GetType() == GetType() || rightTile.GetType() == GetType()) frame = new Point(Main.TILE_SIZE, 0);

				if (upTile.GetType() == GetType() && leftTile.GetType() == GetType()) frame = new Point(Main.TILE_SIZE);

				if (upTile.GetType() == GetType() && rightTile.GetType() == GetType()) frame = new Point(0, Main.TILE_SIZE * 2);
				if (downTile.GetType() == GetType() && rightTile.GetType() == GetType()) frame = new Point(0, 0);
				if (downTile.GetType() == GetType() && leftTile.GetType() == GetType()) frame = new Point(Main.TILE_SIZE * 2, 0);
			}
		}

		// The threshold is the back-buffer width in pixels. This check runs even while the tile is
		// hidden, so a hidden tile reappears once the player comes near.
		if (Vector2.Distance(visualPosition, Main.player.visualPosition) > Main.graphics.PreferredBackBufferWidth)
		{
			shouldDraw = false;
		}
		else
		{
			shouldDraw = true;
		}
	}

	public virtual void Place(Entity entity)
	{

	}

	public virtual void Activate()
	{

	}

	public virtual void OnDroppedItem(Item item)
	{
		
	}

	public virtual void OnEnter(Entity entity)
	{
		
	}

	public virtual void WhileInside(Entity entity)
	{
		
	}

	public virtual void OnExit(Entity entity)
	{
		
	}

	public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
	{
		if (shouldDraw)
		{
			if (waterTile)
			{
				// Two water layers are drawn at the fixed grid spot, not at visualPosition. The
				// dim layer samples waterFrame*waterFrame (component-wise product) and the
				// brighter layer samples waterFrame.
				spriteBatch.Draw(Assets.Tiles["Water"], position.ToVector2() * Main.TILE_SIZE, new Rectangle(waterFrame * waterFrame, new Point(Main.TILE_SIZE)), new Color(64, 64, 64, 64), 0, new Vector2(Main.OFFSET), scale, SpriteEffects.None, 0);
				spriteBatch.Draw(Assets.Tiles["Water"], position.ToVector2() * Main.TILE_SIZE, new Rectangle(waterFrame, new Point(Main.TILE_SIZE)), new Color(128, 128, 128, 128), 0, new Vector2(Main.OFFSET), scale, SpriteEffects.None, 0);

				// Each dry tile in the 3×3 block, including this one, gets the matching cell of a
				// 3×3 Ground sheet at its position, nudged by the wobble. For example, a dry left
				// neighbour (x=−1, y=0) uses source cell (0, T).
				for (int y = -1; y <= 1; y++)
				{
					for (int x = -1; x <= 1; x++)
					{
						Tile tile = ReturnTile(position + new Point(x, y));
						if (!tile.waterTile)
						{
							spriteBatch.Draw(Assets.Tiles["Ground"], position.ToVector2() * Main.TILE_SIZE + new Vector2(x + (waterFrame.Y * 0.0033f), y + (waterFrame.X * 0.0033f)) * Main.TILE_SIZE, new Rectangle((x + 1) * Main.TILE_SIZE, (y + 1) * Main.TILE_SIZE, Main.TILE_SIZE, Main.TILE_SIZE), Color.Gray, 0, new Vector2(Main.OFFSET), scale, SpriteEffects.None, 0);
						}
					}
				}
			}

			// When flip is set, the sprite is rotated an extra π as well as mirrored horizontally.
			spriteBatch.Draw(texture, visualPosition, new Rectangle(frame, new Point(Main.TILE_SIZE)), color, flip ? rotation + MathHelper.Pi : rotation, new Vector2(Main.OFFSET), scale, flip ? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0);
		}
	}

	/// <summary>
	/// Shake and breaks the tile
	/// </summary>
	public virtual void Hit(Entity entity, float damage = 1)
	{
		// Shifts the sprite along the hitter's direction, divided by health, so weaker tiles jolt
		// further. Direction (1,0) at health 2 moves it 2.5 px. A null entity, as in explosions,
		// skips the shake.
		if (entity != null) visualPosition += entity.direction.ToVector2() / health * 5;
		
		health -= damage;

		if (health <= 0) Break(entity);
	}

	/// <summary>
	/// Breaks the tile without shaking
	/// </summary>
	public virtual void Break(Entity entity)
	{
		// Drop runs while this tile still holds its cell. A water tile leaves Water behind and any
		// other tile leaves Empty.
		Drop();

        if (waterTile) NewTile<Water>(position);
        else NewTile<Empty>(position);

        if (light != null) Main.lighting.Lights.Remove(light);
	}

	/// <summary>
	/// Spawns an item with some logic
	/// </summary>
	public virtual void Drop()
	{
		
	}

	public static Tile NewTile<T>(Point pos, bool canWaterLog = true, string directFromName = "") where T : Tile, new()
	{
		// Out-of-range positions are clamped to the edge, so NewTile at (−3,5) overwrites the tile
		// at (0,5).
		pos.X = MathHelper.Clamp(pos.X, 0, Main.map.GetLength(1) - 1);
		pos.Y = MathHelper.Clamp(pos.Y, 0, Main.map.GetLength(0) - 1);

		Tile oldTile = ReturnTile(pos);
		// The replaced tile's light is taken out of the lighting system so it does not keep
		// shining over the new tile.
		if (oldTile != null && oldTile.light != null) Main.lighting.Lights.Remove(oldTile.light);

		Tile entry;
		// A non-empty directFromName is resolved with Type.GetType and T is ignored.
		if (directFromName == "") entry = new T();
		else entry = (Tile)Activator.CreateInstance(Type.GetType(directFromName));
		
		entry.position = pos;
		entry.Load();

		// Placing a dry tile over water keeps the cell water-logged and keeps its current wobble.
		// canWaterLog=false stops this. Load has already run, so Load still sees waterTile as
		// false.
		if (oldTile != null & canWaterLog && !entry.waterTile && oldTile.waterTile)
		{
			entry.waterTile = oldTile.waterTile;
			entry.waterFrame = oldTile.waterFrame;
		}
		Main.map[pos.Y, pos.X] = entry;
		return entry;
	}

	/// <summary>
	/// Uses the same clamping as NewTile, so a neighbour lookup past the edge returns the edge tile
	/// itself instead of throwing.
	/// </summary>
	public static Tile ReturnTile(Point pos)
	{
		pos.X = MathHelper.Clamp(pos.X, 0, Main.map.GetLength(1) - 1);
		pos.Y = MathHelper.Clamp(pos.Y, 0, Main.map.GetLength(0) - 1);

		return Main.map[pos.Y, pos.X];
	}
}
