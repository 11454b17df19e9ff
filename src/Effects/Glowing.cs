/*
 * Ties a point light to an entity while the effect lasts. Each update moves the light to the
 * entity's visual position and pulses its scale. Once lifeTime is below 720, it also fades the
 * light, and Kill removes the light from the lighting.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Penumbra;
using System;
using static Wotansauge.Main;

namespace Wotansauge.Effects
{
    public class Glowing : Effect
    {
        public PointLight light;

        public override void Load(Entity ent)
        {
            light = NewLight(ent.visualPosition, .75f);
        }

        public override void Update(Entity entity, GameTime gameTime)
        {
            base.Update(entity, gameTime);

            light.Position = entity.visualPosition;
            if (lifeTime < 720)
            {
                // The light dims geometrically: after 100 updates it is about 0.61 of its starting
                // intensity.
                light.Intensity *= .995f;
            }

            // The sine of elapsed seconds repeats about every 6.28 s, so the scale swings between
            // 96 and 160.
            float pulse = (float)Math.Sin(gameTime.TotalGameTime.TotalMilliseconds * 0.001f) * 32;
            light.Scale = new Vector2(pulse + 128);
        }

        public override void Kill(Entity entity)
        {
            lighting.Lights.Remove(light);
            base.Kill(entity);
        }
    }
}
