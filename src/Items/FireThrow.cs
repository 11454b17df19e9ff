/*
 * Defines a single-use item that spawns a fire-throw tile in front of the user unless that spot is
 * impassable. The new tile copies the user's facing, starts its visual at the user's pixel
 * position and gets a count of 8 before the base use runs.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Tiles = Wotansauge.Tiles;

namespace Wotansauge.Items
{
    public class FireThrow : Item
    {
        public override void Load()
        {
            base.Load();
            texture = Assets.Items["FireThrow"];
            description = Assets.Descriptions["FireThrow"];
            useCount = 1;
        }

        public override bool Use(Entity ent)
        {
            if (Tile.ReturnTile(ent.Front).type == Tile_Type.Impassable)
            {
                return false;
            }

            var fire = (Tiles.FireThrow)Tile.NewTile<Tiles.FireThrow>(ent.Front, true, "");
            fire.direction = ent.direction;
            // Tile coordinates times TILE_SIZE give pixel space, so the fire is first drawn at the
            // user rather than at the front tile.
            fire.visualPosition = ent.position.ToVector2() * Main.TILE_SIZE;
            fire.count = 8;

            return base.Use(ent);
        }
    }
}
