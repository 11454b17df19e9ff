/*
 * A tool with 144 uses that hits whatever non-empty tile is in front of the user with strength 1.
 * It then calls base.Use, and only a successful hit returns true.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using static Wotansauge.Main;
using static Wotansauge.Assets;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace Wotansauge.Items
{
    public class TinPick : Item
    {
        public override void Load()
        {
            // Set before base.Load runs, unlike SeaLantern, which sets useCount after it.
            useCount = 144;

            base.Load();
            texture = Assets.Items["TinPick"];
            description = Descriptions["TinPick"];
        }

        public override void HeldUpdate(Entity ent)
        {
            base.HeldUpdate(ent);
        }

        public override bool Use(Entity ent)
        {
            Tile frontTile = Tile.ReturnTile(ent.Front);

            if (frontTile.type != Tile_Type.Empty)
            {
                frontTile.Hit(ent, 1f);

                // The result of base.Use is ignored, so the hit alone makes Use return true.
                base.Use(ent);

                return true;
            }

            // An empty front tile is not hit, and base.Use is skipped.
            return false;
        }
    }
}
