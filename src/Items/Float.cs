/*
 * Defines a nine-use float item that places a float tile in front of the user, angled by the
 * user's facing, and runs the base use only when placement succeeds.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Tiles = Wotansauge.Tiles;

namespace Wotansauge.Items
{
    public class Float : Item
    {
        public override void Load()
        {
            base.Load();
            texture = Assets.Items["Float"];
            description = Assets.Descriptions["Float"];
            useCount = 9;
        }

        public override bool Use(Entity ent)
        {
            // A facing with zero X gives an angle argument of 0, and any other facing gives
            // PiOver2, a quarter turn.
            if (!PlaceTile<Tiles.Float>(ent, true, ent.direction.X == 0 ? 0 : MathHelper.PiOver2))
                return false;

            return base.Use(ent);
        }
    }
}
