/*
 * Timed effects attached to an entity: NewEffect creates and registers one, and the entity updates
 * and draws it each frame until Kill removes it.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge
{
    public abstract class Effect
    {
        public virtual void Load(Entity ent)
        { }

        public int lifeTime;
        public virtual void Update(Entity entity, GameTime gameTime)
        {
            // The post-decrement tests the old value, so lifeTime 3 is killed on the fourth
            // update, when the old value is 0.
            if (lifeTime-- <= 0)
                Kill(entity);
        }

        public virtual void Kill(Entity entity)
        {
            entity.effects.Remove(this);
        }

        public virtual void Draw(Entity entity, GameTime gameTime, SpriteBatch spriteBatch)
        { }

        public static T NewEffect <T> (Entity entity, int lifeTime) where T : Effect, new ()
        {
            T effect = new T(); 
            // Load runs before lifeTime is assigned, so it still sees lifeTime as 0.
            effect.Load(entity);

            effect.lifeTime = lifeTime;

            entity.effects.Add(effect);

            return effect;
        }
    }
}
