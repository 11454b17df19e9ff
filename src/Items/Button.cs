/*
 * Defines the button item, which loads its own texture and description and is given a value of 1
 * after the base setup.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Items
{
    public class Button : Item
    {
        public override void Load()
        {
            base.Load();
            texture = Assets.Items["Button"];
            description = Assets.Descriptions["Button"];
            value = 1;
        }
    }
}
