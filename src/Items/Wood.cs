/*
 * Plain item that only loads its Wood texture and description.
 */
using static Wotansauge.Assets;

namespace Wotansauge.Items
{
    public class Wood : Item
    {
        public override void Load()
        {
            base.Load();
            texture = Assets.Items["Wood"];
            description = Descriptions["Wood"];
        }
    }
}
