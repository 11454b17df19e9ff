/*
 * Plain item that only loads its texture and description and sets value to 2.
 */
using static Wotansauge.Assets;

namespace Wotansauge.Items
{
    public class TinHead : Item
    {
        public override void Load()
        {
            base.Load();
            texture = Assets.Items["TinHead"];
            description = Descriptions["TinHead"];
            value = 2;
        }
    }
}
