using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge
{
    /// <summary>
    /// Thing is a base concept for any class in the game that exists in the game space
    /// </summary>
    abstract public class Thing
    {
        /// <summary>
        /// The description that the game reads when prompted by the player
        /// </summary>
        public string description;

        /// <summary>
        /// The texture that the thing should be
        /// </summary>
        public Texture2D texture;

        /// <summary>
        /// The position of the thing in integer terms
        /// </summary>
        public Point position;

        /// <summary>
        /// The animation frame that the thing holds
        /// </summary>
        public Point frame;

        /// <summary>
        /// The float-vector position of the thing in like world terms, should store the decmimal data of the position
        /// </summary>
        public Vector2 visualPosition;

        public float rotation = 0f;
        public bool flip = false;

        public Color color = Color.White;

        public float scale = 1f;

        public bool shouldDraw = true;

        public Thing()
        {
            texture = Assets.Missing;
            // This placeholder stays until a subclass assigns its own description.
            description = $"Robin, please add details";
    }

        /// <summary>
        /// Used to start up a texture's main parameters like position and sizes
        /// </summary>
        public virtual void Load()
        {
            // position must be set before Load. Tile (3, 2) becomes (3·TILE_SIZE, 2·TILE_SIZE) in
            // pixels.
            visualPosition = position.ToVector2() * Main.TILE_SIZE;

        }

        /// <summary>
        /// The entity level code where changes are applied - on updates
        /// </summary>
        public virtual void Update(GameTime gameTime)
        {
            // ResetEffects runs at the start of every update, so per-update modifiers must be
            // reapplied after it.
            ResetEffects();
        }

        /// <summary>
        /// A method that should be changed by thigns that need to readjust every frame - best to set default numbers then have the hooks change the numbers along the way
        /// </summary>
        public virtual void ResetEffects()
        {
        }

        /// <summary>
        /// What occurs when you draw the object - assumes animated, rotaion and flip
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="spriteBatch"></param>
        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (shouldDraw)
            {
                // Here frame is a pixel offset, not a cell index as in Particle, and the source is
                // one TILE_SIZE square. flip adds both a half turn and horizontal mirroring.
                spriteBatch.Draw(texture, visualPosition, new Rectangle(frame, new Point(Main.TILE_SIZE)), color, rotation + (flip ? MathHelper.Pi : 0), new Vector2(Main.OFFSET), scale, flip ? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0f);
            }
        }
    }
}
