/*
 * Shows floating messages. NewText registers one in Main.texts, and Update counts down its
 * lifeTime, removing it at zero, while easing fposition toward lposition. Draw writes the text in
 * white with the shared font.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace Wotansauge
{
    /// <summary>
    /// Text is a class of things which are meant to be read, and are not true entities
    /// </summary>
    public class Text
    {
        public int lifeTime;

        public string text;

        public Vector2 fposition;
        public Vector2 lposition;
        public Vector2 velocity;

        public static Text NewText(string text, Vector2 fposition, Vector2 lposition, int lifeTime)
        {
            var t = new Text();
            t.text = text;
            t.fposition = fposition;
            t.lifeTime = lifeTime;
            t.lposition = lposition;
            Main.texts.Add(t);
            return t;
        }

        public void Update(GameTime gameTime)
        {
            if (--lifeTime <= 0)
            {
                Main.texts.Remove(this);
            }
            // Each update closes 10% of the remaining gap. A 32-pixel rise leaves 28.8, then
            // 25.92, so the text slows as it nears lposition.
            fposition = new Vector2(MathHelper.Lerp(fposition.X, lposition.X, 0.1f), MathHelper.Lerp(fposition.Y, lposition.Y, 0.1f));
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(Assets.Font, text, fposition, Color.White);
        }
    }
}
