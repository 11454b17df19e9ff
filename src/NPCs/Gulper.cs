/*
 * Configures a wandering NPC, with tuning numbers set before base.Load and texture and sprite
 * geometry set after it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.NPCs
{
    /// <summary>
    /// A mud creature that wanders and hunts the player
    /// </summary>
    public class Gulper : NPC
    {
        public override void Load()
        {
            updateMax = 30;
            maxHealth = 3;
            detectionRange = 10;
            base.Load();
            wanders = true;
            texture = Assets.NPCs["Gulper"];
            size = new Point(32, 32);
            // With a 32 by 32 size, origin is (16, 16), and the draw offset is -32 / 5, which
            // integer division makes -6.
            origin = new Vector2(size.X / 2, size.Y / 2);
            drawOffset = new Vector2(0, -size.Y / 5);
        }
    }
}
