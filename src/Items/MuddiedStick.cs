/*
 * Sets up a one-use item that throws a mud ball. Use spawns a MudBall tile on the user's front
 * tile, aimed the user's way. If that tile is impassable, Use returns false before base.Use runs.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Tiles = Wotansauge.Tiles;

namespace Wotansauge.Items
{
    public class MuddiedStick : Item
    {
        public override void Load()
        {
            useCount = 1;
            base.Load();
            texture = Assets.Items["MuddiedStick"];
            description = Assets.Descriptions["MuddiedStick"];
        }

        public override bool Use(Entity ent)
        {
            if (Tile.ReturnTile(ent.Front).type == Tile_Type.Impassable)
            {
                return false;
            }

            var ball = (Tiles.MudBall)Tile.NewTile<Tiles.MudBall>(ent.Front, true, "");
            ball.direction = ent.direction;
            // The ball starts drawn over the thrower's own tile in pixels, e.g. tile (3, 2) gives
            // (96, 64).
            ball.visualPosition = ent.position.ToVector2() * Main.TILE_SIZE;
            ball.count = 8;

            return base.Use(ent);
        }
    }
}
