/*
 * An item with no use behaviour of its own; loading only binds its texture and description by
 * name.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Items
{
    public class Rocks : Item
    {
        public override void Load()
        {
            base.Load();
            texture = Assets.Items["Rocks"];
            description = Assets.Descriptions["Rocks"];
        }
    }
}
