/*
 * A lantern item whose light exists only while it is held. PickUp creates the light, and
 * HeldUpdate keeps it on the item. Drop and a successful Use remove it. Use places a
 * Tiles.SeaLantern tile and returns false without calling base.Use if placement fails.
 */
using Penumbra;
using Microsoft.Xna.Framework;
using static Wotansauge.Main;
using static Wotansauge.Assets;
using Microsoft.Xna.Framework.Input;

namespace Wotansauge.Items
{
    public class SeaLantern : Item
    {
        /// <summary>
        /// It resets to 0 after passing 5, so the scale changes on every sixth held update.
        /// </summary>
        public int lightPulse = 0;

        /// <summary>
        /// PickUp must run before HeldUpdate, because PickUp is where this light is created.
        /// </summary>
        PointLight light;

        public override void Load()
        {
            base.Load();
            texture = Assets.Items["SeaLantern"];
            description = Descriptions["Lantern"];
            useCount = 1;
        }

        public override void Drop(Entity ent)
        {
            base.Drop(ent);

            Main.lighting.Lights.Remove(light);

            // Frame row 0 shows the unlit lantern, and PickUp switches it to row 1.
            frame.Y = 0;
        }

        public override void HeldUpdate(Entity ent)
        {
            base.HeldUpdate(ent);

            light.Position = visualPosition;

            lightPulse++;
            if (lightPulse > 5)
            {
                // The random base near 128 gives a flicker, scaled by lightScaleMultiplier.
                light.Scale = new Vector2(rand.Next(124, 132)) * lightScaleMultiplier;
                lightPulse = 0;
            }
        }

        public override void PickUp(Entity owner)
        {
            base.PickUp(owner);

            light = NewLight(visualPosition, 1f);
            light.Enabled = true;

            frame.Y = 1;
        }

        public override bool Use(Entity ent)
        {
            if (!PlaceTile<Tiles.SeaLantern>(ent, true, 0f))
            {
                return false;
            }

            // The light is removed only after the tile is placed, so a failed Use leaves the
            // lantern lit.
            lighting.Lights.Remove(light);

            return base.Use(ent);
        }
    }
}
