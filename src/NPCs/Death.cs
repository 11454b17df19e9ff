/*
 * Defines an NPC with 999 max health and the missing-asset texture. After the normal NPC update,
 * it shows floating "Jeepers!" text once every 21 updates.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.NPCs
{
    public class Death : NPC
    {
        public int counter = 0;

        public override void Load()
        {
            updateMax = 5;
            maxHealth = 999;
            detectionRange = 16;
            base.Load();
            texture = Assets.Missing;
            size = new Point(32, 32);
            // The origin is set to the centre of the 32 by 32 size, (16,16).
            origin = new Vector2(size.X / 2, size.Y / 2);
            drawOffset = new Vector2(0, -size.Y / 5);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // The counter is pre-incremented, so the text fires when it reaches 21 and then
            // restarts from 0.
            if (++counter > 20)
            {
                Text.NewText("Jeepers!", visualPosition, visualPosition, 120);
                counter = 0;
            }
        }
    }
}
