/*
 * An item with no use behaviour of its own; loading only binds its texture and description.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Items
{
    public class Tin : Item
    {
        public override void Load()
        {
            base.Load();
            texture = Assets.Items["Tin"];
            description = Assets.Descriptions["Tin"];
        }
    }
}
