using static Wotansauge.Assets;

namespace Wotansauge.Items
{
    public class Wood : Item
    {
        public override void Load()
        {
            base.Load();
            texture = Items["Wood"];
            description = Descriptions["Wood"];
        }
    }
}
