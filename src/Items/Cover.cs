/*
 * Defines a six-use cover item that tries to place a cover tile in front of the user when used and
 * carries on to the base use only if placement worked.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Wotansauge.Tiles;

namespace Wotansauge.Items
{
    public class Cover : Item
    {
        public override void Load()
        {
            useCount = 6;
            base.Load();
            texture = Assets.Items["Cover"];
            description = Assets.Descriptions["Cover"];
        }

        public override bool Use(Entity ent)
        {
            // A failed placement returns false right away, so the base Use step is skipped.
            if (PlaceTile<Tiles.Cover>(ent, false) == false)
                return false;

            return base.Use(ent);
        }
    }
}
