/*
 * Defines a passive wandering crab NPC that holds a Shroom as its item. Being hit makes it
 * hostile, sets the player as its target, finds a path to them and zeroes a panic timer. During
 * the first 360 ticks of panic, PreUpdate sets updateMax to 10 and returns early. Once the timer
 * passes 720, the crab turns non-hostile again.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Wotansauge.Items;

namespace Wotansauge.NPCs
{
    public class Krab : NPC
    {
        /// <summary>
        /// Starts at half of int.MaxValue, so a new crab is already past both thresholds, with
        /// headroom left for per-tick increments.
        /// </summary>
        public int panicTimer = int.MaxValue / 2;

        public override void Load()
        {
            updateMax = 90;
            maxHealth = 2;
            detectionRange = 8;
            base.Load();
            hostile = false;
            affectedByWater = false;
            wanders = true;
            stepDistanceForMove = 0.05f;
            texture = Assets.NPCs["ClayCrab"];
            size = new Point(76, 48);
            origin = new Vector2(size.X / 2, size.Y / 2);
            drawOffset = new Vector2(0, -size.Y / 5);
            item = new Shroom();
        }

        public override void PreUpdate(GameTime gameTime)
        {
            base.PreUpdate(gameTime);

            // Pre-increment: after a hit the timer counts 1, 2, and so on, so ticks 1 to 359 take
            // this branch.
            if (++panicTimer < 360)
            {
                updateMax = 10;
                return;
            }

            else if(panicTimer > 720)
            {
                hostile = false;
            }
        }

        public override void Kill(Thing killer)
        {
            base.Kill(killer);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Hit(float damage)
        {
            base.Hit(damage);
            // Zeroing the timer opens the panic window that PreUpdate reads.
            panicTimer = 0;
            hostile = true;
            target = Main.player;
            path = FindPath(target.position);
        }
    }
}
