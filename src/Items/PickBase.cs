/*
 * Defines the pick base item, which loads its texture and description and is given a value of 1
 * after the base setup.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Items
{
    public class PickBase : Item
    {
        public override void Load()
        {
            base.Load();
            texture = Assets.Items["PickBase"];
            description = Assets.Descriptions["PickBase"];
            value = 1;
        }
    }
}
