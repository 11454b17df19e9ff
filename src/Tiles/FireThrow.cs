/*
 * Spinning projectile tile that hops one cell along direction every 11 updates, leaving fire or
 * empty cells behind, until it reaches a wall, water or its count limit.
 */
using Microsoft.Xna.Framework;
using Wotansauge.Effects;
using Wotansauge.Items;

namespace Wotansauge.Tiles;

public class FireThrow : Tile
{
	public Point direction;
	public int step, count;

	public override void Load()
	{
		texture = Assets.Items["FireThrow"];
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
			// The cell left behind is Empty while count is above 5 and Fire after that. With count
			// 8, the first three cells stay Empty and the rest burn.
			if (count <= 5) NewTile<Fire>(position);
			else NewTile<Empty>(position);

			Tile go = ReturnTile(position + direction);

            // Stops at an impassable tile, at water, or once count reaches 0; the current cell has
            // already been converted.
            if (go.type == Tile_Type.Impassable || go.waterTile || count <= 0) return; 

			Main.map[position.Y + direction.Y, position.X + direction.X].Break(null);
            FireThrow spear = (FireThrow)NewTile<FireThrow>(position + direction);
            // The new projectile starts drawn at this one's drawn spot, so it glides into its new
            // cell instead of jumping.
            spear.visualPosition = visualPosition;
			spear.direction = direction;
			spear.rotation = rotation;
			spear.count = count - 1;
        }

        rotation += 0.2f * (direction.X + direction.Y);
	}
}
