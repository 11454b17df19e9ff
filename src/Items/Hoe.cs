/*
 * Defines a nine-use digging item that turns an empty tile in front of the user into soil. Used on
 * any tile that is not empty, it returns false without calling the base use. It takes the
 * DiggingTool texture and description keys.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Tiles = Wotansauge.Tiles;

namespace Wotansauge.Items
{
    public class Hoe : Item
    {
        public override void Load()
        {
            useCount = 9;
            base.Load();
            texture = Assets.Items["DiggingTool"];
            description = Assets.Descriptions["DiggingTool"];
        }

        public override void HeldUpdate(Entity ent)
        {
            base.HeldUpdate(ent);
        }

        public override bool Use(Entity ent)
        {
            if (Tile.ReturnTile(ent.Front).type == Tile_Type.Empty)
            {
                Tile.NewTile<Tiles.Soil>(ent.Front, true, "");
                return base.Use(ent);
            }

            return false;
        }
    }
}
