/*
 * An item that places a rail tile when used, with a useCount of 3.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Tiles = Wotansauge.Tiles;

namespace Wotansauge.Items
{
    public class Rail : Item
    {
        public override void Load()
        {
            // Set before base.Load() is called, so the base loader runs with this value in place.
            useCount = 3;
            base.Load();
            texture = Assets.Items["Rail"];
            description = Assets.Descriptions["Rail"];
        }

        public override bool Use(Entity ent)
        {
            // A failed placement returns false at once, so base.Use never runs for it.
            if (PlaceTile<Tiles.Rail>(ent, false) == false)
                return false;

            return base.Use(ent);
        }
    }
}
