/*
 * Defines the luxury silk item, which loads its texture and description and is given a value of 5
 * after the base setup.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Items
{
    public class LuxurySilk : Item
    {
        public override void Load()
        {
            base.Load();
            texture = Assets.Items["LuxurySilk"];
            description = Assets.Descriptions["LuxurySilk"];
            value = 5;
        }
    }
}
