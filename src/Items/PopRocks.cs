/*
 * Defines a single-use item that places a pop-rocks tile in front of the user, passing true to
 * PlaceTile, and calls the base use only when placement succeeds.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Tiles = Wotansauge.Tiles;

namespace Wotansauge.Items
{
    public class PopRocks : Item
    {
        public override void Load()
        {
            base.Load();
            texture = Assets.Items["PopRocks"];
            description = Assets.Descriptions["PopRocks"];
            useCount = 1;
        }

        public override bool Use(Entity ent)
        {
            if (PlaceTile<Tiles.PopRocks>(ent, true) == false)
                return false;

            return base.Use(ent);
        }
    }
}
