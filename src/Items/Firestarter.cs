/*
 * An item with a useCount of 3 that creates a fire tile on whatever tile the user faces.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Tiles = Wotansauge.Tiles;

namespace Wotansauge.Items
{
    public class Firestarter : Item
    {
        public override void Load()
        {
            useCount = 3;
            base.Load();
            texture = Assets.Items["Firestarter"];
            description = Assets.Descriptions["Firestarter"];
        }

        public override bool Use(Entity ent)
        {
            // An impassable front tile rejects the use before any tile is created or base.Use
            // runs.
            if (Tile.ReturnTile(ent.Front).type == Tile_Type.Impassable)
            {
                return false;
            }

            // Any tile type other than impassable, including empty, gets a fire tile here.
            Tile.NewTile<Tiles.Fire>(ent.Front, true, "");

            return base.Use(ent);
        }
    }
}
