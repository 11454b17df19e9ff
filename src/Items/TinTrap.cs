/*
 * An item that places a tin trap tile when used, with a useCount of 1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Tiles = Wotansauge.Tiles;

namespace Wotansauge.Items
{
    public class TinTrap : Item
    {
        public override void Load()
        {
            // Set before base.Load() is called, so the base loader runs with this value in place.
            useCount = 1;
            base.Load();
            texture = Assets.Items["TinTrap"];
            description = Assets.Descriptions["TinTrap"];
        }

        public override bool Use(Entity ent)
        {
            // A failed placement returns false at once, so base.Use never runs for it.
            if (PlaceTile<Tiles.TinTrap>(ent, false) == false)
                return false;

            return base.Use(ent);
        }
    }
}
