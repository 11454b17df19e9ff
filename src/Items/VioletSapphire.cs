/*
 * An item with no use behaviour of its own; loading only binds its texture and description by its
 * name.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Items
{
    public class VioletSapphire : Item
    {
        public override void Load()
        {
            base.Load();
            texture = Assets.Items["VioletSapphire"];
            description = Assets.Descriptions["VioletSapphire"];
        }
    }
}
