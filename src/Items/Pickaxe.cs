/*
 * A tool with a useCount of 48 that hits whatever non-empty tile the user faces with a strength of
 * 1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Items
{
    public class Pickaxe : Item
    {
        public override void Load()
        {
            useCount = 48;

            base.Load();
            texture = Assets.Items["Pickaxe"];
            description = Assets.Descriptions["Pickaxe"];
        }

        public override bool Use(Entity ent)
        {
            Tile frontTile = Tile.ReturnTile(ent.Front);

            // An empty front tile is not hit, and the method returns false without calling
            // base.Use.
            if (frontTile.type != Tile_Type.Empty)
            {
                frontTile.Hit(ent, 1f);

                // The result of base.Use is ignored; a hit always counts as a successful use.
                base.Use(ent);

                return true;
            }

            return false;
        }
    }
}
