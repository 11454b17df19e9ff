/*
 * Defines the chlorophyll item: on load it runs the base setup, then assigns its texture from the
 * item assets.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Items
{
    public class Chlorophyll : Item
    {
        public override void Load()
        {
            base.Load();
            texture = Assets.Items["Chlorophyll"];
            description = Assets.Descriptions["Blood"];
        }
    }
}
