/*
 * An item that places a lantern tile when used, with a useCount of 1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Tiles = Wotansauge.Tiles;

namespace Wotansauge.Items
{
    public class Lantern : Item
    {
        public override void Load()
        {
            // Set before base.Load() is called, so the base loader runs with this value in place.
            useCount = 1;
            base.Load();
            texture = Assets.Items["Lantern"];
            description = Assets.Descriptions["Lantern"];
        }

        public override bool Use(Entity ent)
        {
            // A failed placement returns false at once, so base.Use never runs for it.
            if (PlaceTile<Tiles.Lantern>(ent, false) == false)
                return false;

            return base.Use(ent);
        }
    }
}
