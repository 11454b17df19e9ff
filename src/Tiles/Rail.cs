/*
 * A passable, connecting tile with 2 health that carries entities along track. Once an entity
 * inside has an update count 7 past its updateMax, the entity moves one tile: straight ahead if
 * that tile is rail, otherwise onto a perpendicular rail, otherwise straight on anyway. Breaking
 * the tile drops a Rail item with a useCount of 1.
 */
using Wotansauge;
using Wotansauge.Items;
using Wotansauge.Effects;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Tiles;

public class Rail : Tile
{
    public override void Load()
	{   
		texture = Assets.Tiles["Rail"];
        description = Assets.Descriptions["Rail"];
		type = Tile_Type.Passable;
		health = 2;
		waterMoveMultiplier = 0.00f;
        connecting = true;
		base.Load();
	}
    public override void ResetEffects()
    {
        base.ResetEffects();
    }
	public override void Update(GameTime gameTime)
	{
		base.Update(gameTime);
	}
	public override void WhileInside(Entity entity)
    {
        base.WhileInside(entity);
        // A move fires only at updateMax + 7. Setting update back to updateMax afterwards puts the
        // next move 7 counts away again.
        if (entity.update >= entity.updateMax + 7f)
        {
            // Swapping the components gives the perpendicular turns: for a direction of (1, 0),
            // slope is (0, 1) and oppositeSlope is (0, -1).
            Point slope = new Point(entity.direction.Y, entity.direction.X);
            Point oppositeSlope = new Point(-entity.direction.Y, -entity.direction.X);
            if (Tile.ReturnTile(entity.position + entity.direction) is Wotansauge.Tiles.Rail)
            {
                entity.Move(entity.position + entity.direction);
            }
            else if (Tile.ReturnTile(entity.position + slope) is Wotansauge.Tiles.Rail)
            {
                entity.Move(entity.position + slope);
                // The direction follows the turn, so the next move continues along the new branch.
                entity.direction = new Point(slope.X, slope.Y);
            }
            else if (Tile.ReturnTile(entity.position + oppositeSlope) is Wotansauge.Tiles.Rail)
            {
                entity.Move(entity.position + oppositeSlope);
                entity.direction = new Point(oppositeSlope.X, oppositeSlope.Y);
            }
            else
            {
                // With no rail ahead or to either side, the entity still moves one tile in its
                // current direction and leaves the track.
                entity.Move(entity.position + entity.direction);
            }
            entity.update = entity.updateMax;
        }
    }
    public override void Place(Entity entity)
    {
        base.Place(entity);
    }
    public override void Drop()
    {
        Wotansauge.Items.Rail rail = (Wotansauge.Items.Rail)Item.NewItem<Wotansauge.Items.Rail>(position);
        rail.useCount = 1;
        rail.frame.Y = 2;
    }
}
