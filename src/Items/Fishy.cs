/*
 * A food item with a useCount of 1 that raises the user's hunger by a quarter of its maximum.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Items
{
    public class Fishy : Item
    {
        public override void Load()
        {
            useCount = 1;
            base.Load();
            texture = Assets.Items["Fishy"];
            description = Assets.Descriptions["Fishy"];
        }

        public override bool Use(Entity ent)
        {
            // For example, a hungerMax of 100 adds 25.
            ent.hunger += ent.hungerMax / 4;

            return base.Use(ent);
        }
    }
}
