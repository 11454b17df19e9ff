using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

namespace Wotansauge
{
    /// <summary>
    /// Visual rectangles that are meant for effects and do not interact with normal things
    /// </summary>
    abstract public class Particle : Thing
    {
        /// <summary>
        /// The amount of pixels per update to move
        /// </summary>
        public Vector2 velocity;

        /// <summary>
        /// The amount of updates before the particle collapses into nothing
        /// </summary>
        public int lifeTime;

        /// <summary>
        /// The size of the particle's hitbox
        /// </summary>
        public Point size;

        public override void Load()
        {
            // This does not call base.Load, so the visualPosition set by NewParticle is not
            // replaced by position * TILE_SIZE. size is always 16×16 after Load.
            size = new Point(16);
        }


        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            visualPosition += velocity;
            // lifeTime is decremented before the test. A lifeTime of 1 lasts one update, and 0 or
            // less is removed on its first update.
            if (--lifeTime <= 0)
            {
                Main.particles.Remove(this);
            }
        }

        /// <summary>
        /// Adds a particle to the game
        /// </summary>
        public static Particle NewParticle<T>(Vector2 pos, Vector2 velocity, int lifeTime, string directFromName = "") where T : Particle, new()
        {
            Particle particle;
            if (directFromName == "")
            {
                particle = new T();
            }
            else
            {
                particle = (Particle)Activator.CreateInstance(Type.GetType(directFromName));
            }
            // Particles live only in pixel space; position is never set.
            particle.visualPosition = pos;
            particle.velocity = velocity;
            particle.lifeTime = lifeTime;
            particle.Load();
            Main.particles.Add(particle);
            return particle;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The source rectangle counts frame in cells: frame (1, 2) with size 16 starts at
            // pixel (16, 32). The origin is the cell centre, so rotation and scale pivot there.
            spriteBatch.Draw(texture, visualPosition, new Rectangle(frame * size, size), color, rotation, new Vector2(size.X / 2, size.Y / 2), scale, SpriteEffects.None, 0);
        }
    }
}
