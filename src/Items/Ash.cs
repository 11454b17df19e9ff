/*
 * Defines the ash item, which on load runs the base setup and then takes its texture and
 * description from the shared asset tables by key.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Items
{
    public class Ash : Item
    {
        public override void Load()
        {
            base.Load();
            texture = Assets.Items["Ash"];
            description = Assets.Descriptions["Ash"];
        }
    }
}
