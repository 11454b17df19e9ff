/*
 * Defines the ichor item: on load it runs the base setup, then assigns its texture from the item
 * assets.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Items
{
    public class Ichor : Item
    {
        public override void Load()
        {
            base.Load();
            texture = Assets.Items["Ichor"];
            description = Assets.Descriptions["Blood"];
        }
    }
}
