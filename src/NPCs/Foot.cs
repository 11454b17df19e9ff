/*
 * Defines a large wandering NPC that ignores obstacles and rails, attacks others and has very high
 * mine power. UpdateCode lets it act when its update counter reaches updateMax, and also on every
 * eighth tick from halfway up. Move puts that counter back after the base move. Each move made
 * close enough to the player shakes the camera and spawns a falling rock particle.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RandomUtil = SharpDX.RandomUtil;
using Wotansauge.Particles;

namespace Wotansauge.NPCs
{
    public class Foot : NPC
    {
        public override void Load()
        {
            updateMax = 90;
            maxHealth = 20;
            minePower = 999;
            detectionRange = 12;
            base.Load();
            // spatialAwareness is set equal to detectionRange, which is 12 here.
            spatialAwareness = detectionRange;
            wanders = true;
            ignoreRails = true;
            ignoresObstacles = true;
            minWanderTimer = 2;
            maxWanderTimer = 4;
            scale = 1f;
            texture = Assets.NPCs["Foot"];
            size = new Point(164, 432);
            origin = new Vector2(size.X / 2, size.Y / 2);
            drawOffset = new Vector2(0, -size.Y / 2.25f);
            attacksOthers = true;
            doAnimation = false;
        }

        public override void ResetEffects()
        {
            base.ResetEffects();
        }

        public override void UpdateCode()
        {
            // With updateMax at 90, it acts at 90 or above, and also at 48, 56, 64, 72, 80 and 88,
            // because those ticks are at least 45 and divisible by 8.
            if (++update >= updateMax || (update >= updateMax / 2 && update % 8 == 0))
            {
                canInteract = true;
            }

            else
                canInteract = false;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Animation()
        {
            if (update % 10 == 0)
            {
                // Cycles frame.Y through 0 to 3, advancing on update values divisible by 10.
                frame.Y = frame.Y >= 3 ? 0 : frame.Y + 1;
            }
        }

        public override bool Move(int x, int y)
        {
            // The counter is saved before base.Move and then restored, unless it had reached
            // updateMax, in which case it restarts at 0. This way, moves made on the halfway ticks
            // keep counting toward the full cycle.
            var _update = update;
            base.Move(x, y);

            update = _update >= updateMax ? 0 : _update;

            // The effects fire only when the player is within twice the back-buffer height, in
            // pixels.
            if (Vector2.Distance(Main.player.visualPosition, visualPosition) < Main.graphics.PreferredBackBufferHeight * 2)
            {
                // The camera jitters by up to 8 pixels each way on X and Y.
                Main.camPos += new Vector3(RandomUtil.NextFloat(Main.rand, -8, 8), RandomUtil.NextFloat(Main.rand, -8, 8), 0);

                // The rock spawns at a random X within half a screen width of the player, half a
                // screen height above them, with velocity (0,4) and a third argument of 120 plus
                // -40 to 39, so 80 to 159.
                Particle.NewParticle<Rock>(new Vector2(Main.player.visualPosition.X + Main.rand.Next(-Main.graphics.PreferredBackBufferWidth / 2, Main.graphics.PreferredBackBufferWidth / 2), Main.player.visualPosition.Y - (Main.graphics.PreferredBackBufferHeight / 2)), new Vector2(0, 4), 120 + Main.rand.Next(-40, 40), "");
            }

            return true;
        }
    }
}
