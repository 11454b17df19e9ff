/*
 * Each update, after base processing, lowers the entity's update value by half a unit.
 */
using Microsoft.Xna.Framework;

namespace Wotansauge.Effects
{
    public class Slowdown : Effect
    {
        public override void Update(Entity entity, GameTime gameTime)
        {
            base.Update(entity, gameTime);

            entity.update -= .5f;
        }
    }
}
