/*
 * Defines the blood item: loading runs the base setup first, then pulls its texture and
 * description by key.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Items
{
    public class Blood : Item
    {
        public override void Load()
        {
            base.Load();
            texture = Assets.Items["Blood"];
            description = Assets.Descriptions["Blood"];
        }
    }
}
