/*
 * Defines a cloth item worth 3 that draws in two passes, the plain cloth texture and then a violet
 * sapphire texture on top, both at the item's current scale.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Items
{
    public class SapphireCloth : Item
    {
        public override void Load()
        {
            base.Load();
            texture = Assets.Items["Cloth"];
            description = Assets.Descriptions["SapphireCloth"];
            value = 3;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The texture is reset first because the previous draw's second pass left it on the
            // sapphire.
            texture = Assets.Items["Cloth"];
            base.Draw(gameTime, spriteBatch);

            texture = Assets.Items["VioletSapphire"];
            base.Draw(gameTime, spriteBatch);
        }
    }
}
