/*
 * Invisible filler cell that skips both updating and drawing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Tiles;

public class Empty : Tile
{
    public override void Load()
    {
        shouldDraw = false;
        base.Load();
    }

    public override void Update(GameTime gameTime) { }
    public override void Draw(GameTime gameTime, SpriteBatch spriteBatch) { }
}
