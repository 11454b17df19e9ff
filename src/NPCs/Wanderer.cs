/*
 * Configures a wandering, non-hostile NPC, with tuning numbers set before base.Load and everything
 * else after it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.NPCs
{
    /// <summary>
    /// A harmless figure that wanders about
    /// </summary>
    public class Wanderer : NPC
    {
        public override void Load()
        {
            updateMax = 60;
            maxHealth = 3;
            detectionRange = 8;
            base.Load();
            // Assigned after base.Load, so it replaces any value the base set.
            hostile = false;
            wanders = true;
            texture = Assets.NPCs["Wanderer"];
            size = new Point(32, 46);
            // With a 32 by 46 size, origin is (16, 23), and the draw offset is -46 / 5, which
            // integer division makes -9.
            origin = new Vector2(size.X / 2, size.Y / 2);
            drawOffset = new Vector2(0, -size.Y / 5);
        }
    }
}
