/*
 * Runs the player-controlled entity. Load sets the sprite, a disabled light, hunger and health.
 * Each Update runs the base update and then, while the player can interact, reads the pressed
 * actions to move one tile, turn, pick up, use, drop or examine; most actions reset the update
 * cooldown and return early. Move commits a step only onto an existing tile that is not
 * impassable, and it tells the old tile before the new one. Hunger falls by one each update and,
 * when it runs out, buys back a fifth of its maximum at the cost of a Hit.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Penumbra;

namespace Wotansauge
{
    /// <summary>
    /// The player entity
    /// </summary>
    public class Player : Entity
    {
        /// <summary>
        /// Penumbra point light made disabled in Load; each living update moves it to the player's
        /// drawn point.
        /// </summary>
        public Penumbra.PointLight light;

        /// <summary>
        /// When true, the player is in light, this is used to determine important effects like which sound to play
        /// </summary>
        public bool inLight;

        /// <summary>
        /// When true, the player can pick up items, blocks, or interact with NPCs off of their tile
        /// </summary>
        public bool interactWithAnything = true;

        /// <summary>
        /// invulnTimer starts one past invulnTimerMax, so the very first Hit already passes its
        /// invulnTimer &gt;= invulnTimerMax check.
        /// </summary>
        public override void Load()
        {
            base.Load();
            texture = Assets.Player;
            size = new Point(32, 46);
            origin = size.ToVector2() / 2;
            stepDistanceForMove = 0.1f;
            updateMax = 20;

            // Lifts the sprite by a fifth of its height: -46 / 5 in integer division gives -9
            // pixels.
            drawOffset = new Vector2(0, -size.Y / 5);
            light = Main.NewLight(visualPosition, 1f);
            light.Enabled = false;

            // At one point per update, 22800 gives the hunger thresholds used in Update: 15200
            // (/1.5), 9120 (/2.5), 7600 (/3) and the 4560 (/5) refill.
            hungerMax = 22800f;
            hunger = hungerMax;

            maxHealth = 3;
            health = maxHealth;

            invulnTimer = invulnTimerMax + 1;
        }

        /// <summary>
        /// Assigns the new cell first so that the light scan and the tile lookup both use it. If
        /// the tile is null or impassable, the old position is restored and false is returned. The
        /// light scan runs before that check, so a refused step can still set inLight.
        /// </summary>
        public override bool Move(int x, int y)
        {
            var backup = position;
            position = new Point(x, y);
            var tile = Tile.ReturnTile(position);
            foreach (var l in Main.lighting.Lights)
            {
                // A light counts only when it is enabled and the drawn point lies within its
                // Scale.X radius.
                if(Vector2.Distance(visualPosition + drawOffset, l.Position) < l.Scale.X && l.Enabled)
                {
                    inLight = true;
                    break;
                }
            }
            if (tile == null || tile.type == Tile_Type.Impassable)
            {
                position = backup;
                return false;
            }
            // On success the cooldown restarts and newPosition becomes the pixel target. OnExit on
            // the old tile runs before OnEnter on the new one.
            update = 0f;
            newPosition = position.ToVector2() * Main.TILE_SIZE;
            Tile.ReturnTile(backup).OnExit(this);
            Tile.ReturnTile(position).OnEnter(this);
            position.X = MathHelper.Clamp(position.X, 0, Main.room.worldSize.X - 1);
            position.Y = MathHelper.Clamp(position.Y, 0, Main.room.worldSize.Y - 1);
            return true;
        }

        /// <summary>
        /// Acts only while invulnTimer &gt;= invulnTimerMax. Every accepted hit deals exactly 1,
        /// whatever damage is passed. The message is chosen by health before the hit: 3, 2 and 1
        /// each have their own text, and any other value gets the death text.
        /// </summary>
        public override void Hit(float damage)
        {
            if (invulnTimer >= invulnTimerMax)
            {
                damage = 1f;
                Main.transition = 0;
                Main.isTransitioning = true;
                if (health == 3f)
                {
                    // Shifts the text left 3.5 pixels per character. A 20-character line starts 70
                    // pixels left of visualPosition - origin and drifts 32 pixels up over 300
                    // updates.
                    var pos = visualPosition - origin - new Vector2(Assets.Descriptions["First_Hit"].Length * 3.5f, 0f);
                    Text.NewText(Assets.Descriptions["First_Hit"], pos, pos + new Vector2(0f, -32f), 300);
                }
                else if (health == 2f)
                {
                    var pos = visualPosition - origin - new Vector2(Assets.Descriptions["Second_Hit"].Length * 3.5f, 0f);
                    Text.NewText(Assets.Descriptions["Second_Hit"], pos, pos + new Vector2(0f, -32f), 300);
                }
                else if (health == 1f)
                {
                    var pos = visualPosition - origin - new Vector2(Assets.Descriptions["Third_Hit"].Length * 3.5f, 0f);
                    Text.NewText(Assets.Descriptions["Third_Hit"], pos, pos + new Vector2(0f, -32f), 300);
                }
                else
                {
                    var pos = visualPosition - origin - new Vector2(Assets.Descriptions["Dead"].Length * 3.5f, 0f);
                    Text.NewText(Assets.Descriptions["Dead"], pos, pos + new Vector2(0f, -32f), 300);
                }
                base.Hit(damage);
                // Shakes the sprite by up to 16 pixels and the camera by up to 64 pixels on each
                // axis.
                visualPosition += new Vector2(SharpDX.RandomUtil.NextFloat(Main.rand, -16, 16), SharpDX.RandomUtil.NextFloat(Main.rand, -16, 16));
                Main.camPos += new Vector3(SharpDX.RandomUtil.NextFloat(Main.rand, -64, 64), SharpDX.RandomUtil.NextFloat(Main.rand, -64, 64), 0);
            }


        }

        /// <summary>
        /// Writes back the per-frame defaults. inLight stays false until a Move finds a light; the
        /// movement lerp step, cooldown length and railed return to their Load values.
        /// </summary>
        public override void ResetEffects()
        {
            inLight = false;
            stepDistanceForMove = 0.1f;
            updateMax = 20;
            railed = false;
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Only a strictly negative health takes this branch, so at exactly 0 the player still
            // acts. Otherwise the player is hidden, can't interact and floats up half a pixel per
            // update, skipping hunger.
            if (health < 0)
            {
                shouldDraw = false;
                canInteract = false;
                visualPosition.Y -= 0.5f;
                newPosition.Y -= 0.5f;
                return;
            }

            light.Position = visualPosition + drawOffset;

            // The held item shares the player's cell. Its drawn position eases 10% per update
            // toward 24 pixels ahead of newPosition in the facing direction.
            if (item != null)
            {
                item.position = position;
                item.visualPosition.X = MathHelper.Lerp(item.visualPosition.X, (newPosition.X + direction.X * 24), stepDistanceForMove);
                item.visualPosition.Y = MathHelper.Lerp(item.visualPosition.Y, (newPosition.Y + direction.Y * 24), stepDistanceForMove);
                item.flip = flip;
                item.HeldUpdate(this);
            }

            if (Main.doDiscord && update > 300)
            {
                Main.discordClient.UpdateState("");
            }
            if (canInteract)
            {
                // Each pressed direction calls Move and sets the facing even if the step fails.
                // Several can apply in one update, in the order right, left, down, up.
                if (Main.PressedActions[Actions.Right])
                {
                    Move(position.X + 1, position.Y);
                    direction = new Point(1, 0);
                    flip = false;
                }
                if (Main.PressedActions[Actions.Left])
                {
                    Move(position.X - 1, position.Y);
                    direction = new Point(-1, 0);
                    flip = true;
                }
                if (Main.PressedActions[Actions.Down])
                {
                    Move(position.X, position.Y + 1);
                    direction = new Point(0, 1);
                }
                if (Main.PressedActions[Actions.Up])
                {
                    Move(position.X, position.Y - 1);
                    direction = new Point(0, -1);
                }
                if (Main.PressedActions[Actions.LookLeft]) { direction = new Point(-1, 0); flip = true; }
                if (Main.PressedActions[Actions.LookRight]) { direction = new Point(1, 0); flip = false; }
                if (Main.PressedActions[Actions.LookUp]) { direction = new Point(0, -1); }
                if (Main.PressedActions[Actions.LookDown]) { direction = new Point(0, 1); }

                // Every branch of the interact block returns. This skips the frame reset, hunger
                // countdown and hunger messages for that update.
                if (Main.PressedActions[Actions.Interact] && interactWithAnything)
                {
                    if (item == null)
                    {
                        // With empty hands, the first item on the Front cell is picked up.
                        // Otherwise the front tile is activated and, if not empty, hit with power
                        // 9999 in god mode, 1 when passable and 0.25 for any other type.
                        var front = Tile.ReturnTile(Front);
                        if (front == null)
                        { return; }

                        // Iterates a copy, so changes to Main.items during the loop can't break
                        // enumeration.
                        foreach (var i in Main.items.ToArray())
                        {
                            if (i.position == Front)
                            {
                                item = i;
                                item.PickUp(this);
                                if (Main.doDiscord)
                                {
                                    Main.discordClient.UpdateState("Currently holding: " + item.GetType().Name);
                                }

                                update = 0f;
                                return;
                            }
                        }
                        front.activated = true;
                        front.Activate();
                        if (front.type != Tile_Type.Empty)
                        {
                            if (Main.doDiscord)
                            {
                                Main.discordClient.UpdateState("Just hit: " + front.GetType().Name);
                            }
                            if (Main.godMode)
                            {
                                front.Hit(this, 9999);
                            }
                            else
                            {
                                front.Hit(this, front.type == Tile_Type.Passable ? 1f : 0.25f);
                            }

                            update = 0f;
                            return;
                        }

                        update = 0f;
                        return;

                    }
                    else
                    {
                        if (Main.doDiscord)
                        {
                            var front = Tile.ReturnTile(Front);
                            if (front.type != Tile_Type.Empty)
                            {
                                Main.discordClient.UpdateState("Just used: " + item.GetType().Name + " on " + front.GetType().Name);
                            }
                            else
                            {
                                Main.discordClient.UpdateState("Just used: " + item.GetType().Name);
                            }
                        }
                        // If Use returns false, the cooldown is not reset.
                        if (!item.Use(this))
                        { return; }

                        update = 0f;
                        return;
                    }
                }

                // Drop is refused for a missing or impassable front tile. With nothing held,
                // control falls through to Examine.
                if (Main.PressedActions[Actions.Drop])
                {
                    var front = Tile.ReturnTile(Front);
                    if (front == null || front.type == Tile_Type.Impassable) { return; }

                    if (item != null)
                    {
                        if (Main.doDiscord)
                        {
                            Main.discordClient.UpdateState("Just dropped: " + item.GetType().Name);
                        }
                        item.position = Front;
                        item.Drop(this);
                        item = null;

                        update = 0f;
                        return;
                    }
                }

                // Shows the held item's description, or else the first item on the Front cell, or
                // else the front tile's description unless it is empty. Only the held-item case
                // carries on to the code below.
                if (Main.PressedActions[Actions.Examine])
                {
                    if (item != null)
                    {
                        var pos = visualPosition - origin - new Vector2(item.description.Length * 3.5f, 0f);
                        Text.NewText(item.description, pos, pos + new Vector2(0f, -32f), 300);

                        update = 0f;
                    }
                    else
                    {
                        foreach (var i in Main.items)
                        {
                            if (i.position == Front)
                            {
                                var pos = visualPosition - origin - new Vector2(i.description.Length * 3.5f, 0f);
                                Text.NewText(i.description, pos, pos + new Vector2(0f, -32f), 300);

                                update = 0f;
                                return;
                            }
                        }

                        var front = Tile.ReturnTile(Front);
                        if (front.type == Tile_Type.Empty) { return; }

                        var _pos = visualPosition - origin - new Vector2(front.description.Length * 3.5f, 0f);
                        Text.NewText(front.description, _pos, _pos + new Vector2(0f, -32f), 300);

                        update = 0f;
                        return;
                    }
                }
                // Reached only when no action returned, and it holds the idle frame.
                frame.X = 0;
                frameCounter = 0;
            }
            else
            {
                // The post-increment makes the check pass when the counter was 6, so frame.X steps
                // through 0 to 3 every seventh update.
                if (frameCounter++ > 5)
                {
                    frame.X = frame.X >= 3 ? 0 : frame.X + 1;
                    frameCounter = 0;
                }
            }

            // God mode stops the hunger countdown and pins health at 999 each update.
            if (!Main.godMode)
            { hunger--; }
            else
            { health = 999; }

            // The Hit still passes through the invulnerability check, but the 4560 refill happens
            // either way.
            if (hunger <= 0f)
            {
                hunger += hungerMax / 5;
                Hit(1f);
            }

            // Exact equality fires each message only on the single update when hunger lands on
            // 15200 or 9120. Stepping by one makes it pass through both.
            if (hunger == (int)(hungerMax / 1.5f))
            {
                var pos = visualPosition - origin - new Vector2(Assets.Descriptions["Hunger"].Length * 3.5f, 0f);
                Text.NewText(Assets.Descriptions["Hunger"], pos, pos + new Vector2(0f, -32f), 300);
                if (Main.doDiscord)
                {
                    Main.discordClient.UpdateDetails("\"Feeling a bit hungry\"");
                }
            }
            if (hunger == (int)(hungerMax / 2.5f))
            {
                var pos = visualPosition - origin - new Vector2(Assets.Descriptions["Starving"].Length * 3.5f, 0f);
                Text.NewText(Assets.Descriptions["Starving"], pos, pos + new Vector2(0f, -32f), 300);
                if (Main.doDiscord)
                {
                    Main.discordClient.UpdateDetails("\"Literally starving\"");
                }
            }
            // Below 7600 hunger, or with health under 1, the cooldown counter is pulled down an
            // extra 0.5 each update.
            if (hunger < hungerMax / 3 || health < 1f)
            {
                update -= 0.5f;
            }
            // Caps hunger at its maximum once something raises it above hungerMax.
            if (hunger > hungerMax)
            {
                hunger = hungerMax;
                if (Main.doDiscord)
                {
                    Main.discordClient.UpdateDetails("\"Feeling good\"");
                }
            }

        }

        public override void Draw(GameTime gameTime, Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch)
        {
            // The held item is drawn after the player, so it appears on top.
            base.Draw(gameTime, spriteBatch);
            if (item != null)
                item.Draw(gameTime, spriteBatch);
        }
    }
}
