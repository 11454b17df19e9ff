using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Items
{
    public class Salt : Item
    {
        public override void Load()
        {
            // Base setup runs first, so the assignments below take precedence.
            base.Load();
            texture = Assets.Items["Salt"];
            description = Assets.Descriptions["Salt"];
        }
    }
}
