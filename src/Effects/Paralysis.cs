/*
 * Each update, after base processing, zeroes the entity's update value and nudges its frameCounter
 * randomly.
 */
using Microsoft.Xna.Framework;

namespace Wotansauge.Effects
{
    public class Paralysis : Effect
    {
        public override void Update(Entity entity, GameTime gameTime)
        {
            base.Update(entity, gameTime);

            entity.update = 0;
            entity.frameCounter += Main.rand.Next(-5, 5);
        }
    }
}
