/*
 * Gives an affected entity a one-in-30 chance each update of stepping one tile in a random axis
 * direction.
 */
using Microsoft.Xna.Framework;

namespace Wotansauge.Effects
{
    public class Confused : Effect
    {
        static Point[] directions = { new Point(1, 0), new Point(-1, 0), new Point(0, 1), new Point(0, -1) };

        public override void Update(Entity entity, GameTime gameTime)
        {
            base.Update(entity, gameTime);

            if (Main.rand.Next(30) == 0)
                entity.Move(entity.position + directions[Main.rand.Next(4)]);
        }
    }
}
