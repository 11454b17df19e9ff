/*
 * An item with no use behaviour of its own; loading only binds its texture and description by
 * name.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Items
{
    public class LightBulb : Item
    {
        public override void Load()
        {
            base.Load();
            texture = Assets.Items["LightBulb"];
            description = Assets.Descriptions["LightBulb"];
        }
    }
}
