/*
 * An item with no use behaviour of its own; loading only binds its texture and description by its
 * name.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Items
{
    public class ScarletRuby : Item
    {
        public override void Load()
        {
            base.Load();
            texture = Assets.Items["ScarletRuby"];
            description = Assets.Descriptions["ScarletRuby"];
        }
    }
}
