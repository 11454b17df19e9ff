/*
 * Defines a cloth item worth 3 that draws in two layers: the plain cloth texture at full scale,
 * then a scarlet ruby texture at half scale over it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Items
{
    public class RubyCloth : Item
    {
        public override void Load()
        {
            base.Load();
            texture = Assets.Items["Cloth"];
            description = Assets.Descriptions["RubyCloth"];
            value = 3;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Texture and scale are reset on every draw because the second pass leaves them set to
            // the ruby at 0.5.
            texture = Assets.Items["Cloth"];
            scale = 1;
            base.Draw(gameTime, spriteBatch);

            texture = Assets.Items["ScarletRuby"];
            scale = .5f;
            base.Draw(gameTime, spriteBatch);
        }
    }
}
