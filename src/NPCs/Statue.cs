/*
 * Defines a statue NPC that attacks others, ignores its own species and is affected by water.
 * After each normal update, it sets canMove from the target's X position relative to its own and
 * the target's flip flag. Movement is allowed when the target is at or left of the statue with
 * flip set, or at or right of it with flip clear.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Penumbra;
using Wotansauge.Items;

namespace Wotansauge.NPCs
{
    public class Statue : NPC
    {
        public PointLight light;

        public override void Load()
        {
            updateMax = 5;
            maxHealth = 5;
            detectionRange = 16;
            base.Load();
            affectedByWater = true;
            seeThrough = true;
            attacksOthers = true;
            ignoreOwnSpecies = true;
            stepDistanceForMove = 0.25f;
            // spatialAwareness is set equal to detectionRange, which is 16 here.
            spatialAwareness = detectionRange;
            texture = Assets.NPCs["Statue"];
            size = new Point(26, 56);
            origin = new Vector2(size.X / 2, size.Y / 2);
            drawOffset = new Vector2(0, -size.Y / 3.25f);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // At equal X, one clause or the other is always true, so movement is allowed whatever
            // the target's flip state.
            if (target.position.X <= position.X && target.flip || target.position.X >= position.X && !target.flip)
            {
                canMove = true;
            }

            else
            {
                canMove = false;
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            base.Draw(gameTime, spriteBatch);
        }
    }
}
