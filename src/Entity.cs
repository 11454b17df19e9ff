/*
 * A grid-based creature whose logical position is a tile Point, while visualPosition eases in
 * pixels toward newPosition. Each Update runs in this order: PreUpdate recomputes the rail and
 * water flags and advances the invulnerability blink, the current tile's WhileInside runs, then
 * effects, then the movement cooldown in UpdateCode, then the easing, and finally the death check.
 * Move changes tiles, fires the tile exit and enter hooks, records the step direction used by
 * Front, and restarts the cooldown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge
{
    public abstract class Entity : Thing
    {
        public Item item;
        public Point size, direction;
        public Point Front { get => position + direction; }
        public Vector2 newPosition, origin, drawOffset;

        /// <summary>
        /// update starts huge so that the first UpdateCode already exceeds updateMax and
        /// canInteract is true before any move; Move sets it back to 0.
        /// </summary>
        public float update = float.MaxValue / 2, maxHealth = 3;

        public bool canInteract;
        public int frameCounter;

        public float updateMax;
        public float health, hunger, hungerMax = 10; 
        public float stepDistanceForMove;

        public bool affectedByWater = true;
        public bool railed, watered, active = true;

        public List <Effect> effects = new List<Effect> ();

        public int invulnTimer, invulnTimerMax = 180;

        /// <summary>
        /// Size defaults to the Missing texture's size, and the origin defaults to its centre.
        /// </summary>
        public Entity()
        {
            size = Assets.Missing.Bounds.Size;
            origin = size.ToVector2() * 0.5f;
        }

        public override void ResetEffects()
        {
            base.ResetEffects();

            railed = false;
            watered = false;
        }

        public override void Load()
        {
            base.Load();

            // Starting the target at the current visual position keeps the entity from sliding in
            // from elsewhere on its first update.
            newPosition = visualPosition;
            stepDistanceForMove = 0.25f;

            hunger = hungerMax;
            health = maxHealth;

            // One past the maximum means the entity can be hit at once and does not blink, since
            // the blink only runs while invulnTimer is at most invulnTimerMax.
            invulnTimer = invulnTimerMax + 1;

        }

        public virtual bool Move(Point pos)
        {
            return Move(pos.X, pos.Y);
        }

        public virtual void Hit(float damage = 1)
        {
            // After a hit, invulnTimer restarts at 1 and gains 1 per update, so with a maximum of
            // 180 the next hit lands only after 179 updates.
            if (invulnTimer >= invulnTimerMax)
            {
                invulnTimer = 1;
                health -= damage;
            }
        }

        public virtual bool Move(int x, int y)
        {
            Point oldPos = position;

            position = new Point(x, y);

            if (oldPos.X != position.X)
                flip = position.X < oldPos.X;

            Tile tile = Tile.ReturnTile(position);

            // A blocked or missing tile restores the old position and returns false without
            // resetting the cooldown or firing any tile hooks.
            if (tile == null || tile.type == Tile_Type.Impassable)
            {
                position = oldPos;
                return false;
            }
            update = 0;

            newPosition = position.ToVector2() * Main.TILE_SIZE;

            // The old tile's OnExit runs before the new tile's OnEnter.
            Tile.ReturnTile(oldPos).OnExit(this);
            Tile.ReturnTile(position).OnEnter(this);

            // Each axis stores only the sign of the step, so moving from (3,5) to (4,4) gives
            // direction (1,-1), which Front then adds to the position.
            direction = Point.Zero;

            if (position.X > oldPos.X)
                direction.X = 1;
            else if (position.X < oldPos.X)
                direction.X = -1;

            if (position.Y > oldPos.Y)
                direction.Y = 1;
            else if (position.Y < oldPos.Y)
                direction.Y = -1;

            // Clamping happens after the tile check and the tile hooks have already used the
            // unclamped position.
            position.X = MathHelper.Clamp(position.X, 0, Main.room.worldSize.X - 1);
            position.Y = MathHelper.Clamp(position.Y, 0, Main.room.worldSize.Y - 1);

            return true;
        }

        public virtual void PreUpdate(GameTime gameTime)
        {
            ResetEffects();
            // ResetEffects has just cleared both flags; standing on a rail counts as not watered
            // even when the tile is a water tile.
            railed = Tile.ReturnTile(position) is Tiles.Rail;
            watered = Tile.ReturnTile(position).waterTile && !railed;

            if (++invulnTimer <= invulnTimerMax)
            {
                // This toggles at 10, 20, ... 180, which is 18 toggles, an even count, so
                // visibility ends as it was before the hit.
                if (invulnTimer % 10 == 0)
                    shouldDraw = !shouldDraw;
            }
        }

        public override void Update(GameTime gameTime)
        {
            PreUpdate(gameTime);

            Tile.ReturnTile(position).WhileInside(this);

            // The loop runs over a copy, so an effect can remove itself (through Kill) or add
            // effects during the loop.
            foreach (Effect effect in effects.ToArray())
                effect.Update(this, gameTime);

            UpdateCode();

            // Each update covers a quarter of the remaining gap, so a 32-pixel gap shrinks to 24,
            // then 18, then 13.5, and so on.
            visualPosition = new Vector2(MathHelper.Lerp(visualPosition.X, newPosition.X, stepDistanceForMove), MathHelper.Lerp(visualPosition.Y, newPosition.Y, stepDistanceForMove));

            // Kill only clears active; nothing here removes the entity.
            if (health <= 0)
                Kill(this);
        }

        public virtual void UpdateCode()
        {
            if (++update > updateMax)
                canInteract = true;
            else
                canInteract = false;
        }

        public virtual void Kill(Thing killer)
        { active = false; }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (shouldDraw)
            {
                // On a rail the sprite is lifted by size.Y/8 (with integer division, so 32 gives 4
                // pixels). It also rocks by up to 0.1 radians, with a period of about 628 ms, and
                // the minecart tilts by a third of that.
                Vector2 railOffset = new Vector2(0, railed ? -size.Y / 8 : 0);
                float sin = railed ? (float)Math.Sin(gameTime.TotalGameTime.TotalMilliseconds * 0.01f) * 0.1f : 0;

                if (railed)
                    spriteBatch.Draw(Assets.Minecart, visualPosition + drawOffset + new Vector2(0, 12), new Rectangle(0, 0, 32, 32), Color.White, flip ? MathHelper.Pi - sin * 0.33f : sin * 0.33f, new Vector2(16), scale, flip ? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0);

                bool tileIsWater = Tile.ReturnTile(position) is Tiles.Water;

                // On a Water tile the source rectangle is cut to size.Y/1.25 in height (32 gives
                // 25), shifted down, tinted gray and centred on the cut rectangle, so the entity
                // looks half submerged.
                spriteBatch.Draw(texture, visualPosition + (drawOffset * scale) + railOffset + new Vector2(0, tileIsWater ? size.Y / 8f : 0), new Rectangle(frame * size, tileIsWater ? new Point(size.X, (int)(size.Y / 1.25f)) : size), tileIsWater ? Color.Gray : color, rotation + (flip ? MathHelper.Pi - sin : sin), tileIsWater ? new Vector2(size.X / 2f, (size.Y / 1.25f) / 2) : origin, scale, flip ? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0);
            }

            // Effects are drawn even while the blink has hidden the entity itself.
            foreach (Effect effect in effects)
                effect.Draw(this, gameTime, spriteBatch);
        }
    }

}
