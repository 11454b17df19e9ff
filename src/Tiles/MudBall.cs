/*
 * Spinning projectile tile that hops one cell along direction every 11 updates, leaving Muddied
 * cells behind, until it reaches an impassable tile or its count limit.
 */
using Microsoft.Xna.Framework;
using Wotansauge.Effects;
using Wotansauge.Items;

namespace Wotansauge.Tiles;

public class MudBall : Tile
{
    public Point direction;
    public int step, count;

    public override void Load()
    {
        texture = Assets.Items["MuddiedStick"];
        description = "AAH";
        type = Tile_Type.Impassable;
        health = 999;
        base.Load();
    }

    public override void Update(GameTime gameTime)
    {
        base.Update(gameTime);

        if (++step > 10)
        {
            // Every cell it passes becomes Muddied. Unlike the fire projectile, it does not stop
            // at water.
            NewTile<Muddied>(position);

            // Stops at an impassable tile or once count reaches 0.
            if (ReturnTile(position + direction).type == Tile_Type.Impassable || count <= 0) return;

            Main.map[position.Y + direction.Y, position.X + direction.X].Break(null);
            // The new ball starts at this one's drawn spot so it glides, and it carries count − 1
            // forward.
            MudBall spear = (MudBall)NewTile<MudBall>(position + direction);
            spear.visualPosition = visualPosition;
            spear.direction = direction;
            spear.rotation = rotation;
            spear.count = count - 1;
        }

        rotation += 0.2f * (direction.X + direction.Y);
    }
}
