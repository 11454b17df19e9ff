/*
 * A passable tile with 1 health that rolls one tile at a time in its direction. Once its step
 * passes 10, it replaces itself with an Empty tile and creates a new Tumbleweed one tile on. The
 * new one inherits the visual position, direction and rotation, with count reduced by one. It
 * stops at an Impassable or Obscured tile or when count is used up, and one still present past
 * step 120 becomes Empty. It drops items only when broken by an entity.
 */
using Wotansauge;
using Wotansauge.Items;
using Wotansauge.Effects;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Tiles;

public class Tumbleweed : Tile
{
    public Point direction;
    /// <summary>
    /// Each copy gets count - 1, so a fresh tumbleweed rolls at most 64 tiles.
    /// </summary>
    public int count = 64;
    public int step;
	public override void Load()
	{   
		texture = Assets.Tiles["Tumbleweed"];
        description = Assets.Descriptions["Tumbleweed"];
		type = Tile_Type.Passable;
		health = 1;
		base.Load();
	}
	public override void Update(GameTime gameTime)
	{
		base.Update(gameTime);
        step += 1;
        // Copies start with step 0, so each move takes another 11 updates, and a blocked
        // tumbleweed stays until step 121 before clearing.
        if (step > 120)
        {
            NewTile<Empty>(position, true);
        }
        else if (step > 10)
        {
            Tile tile = Tile.ReturnTile(position + direction);
            // Returning early also skips the rotation below, so a blocked tumbleweed stops
            // spinning.
            if (tile.type == Tile_Type.Impassable || count <= 0 || tile.type == Tile_Type.Obscured)
            {
                return;
            }
            else
            {
                Tile.NewTile<Empty>(position, true, tile.GetType().FullName);
                Tumbleweed created = (Tumbleweed)NewTile<Tumbleweed>(position + direction, true);
                // The copy keeps the old visual position, so it starts drawn where this tile was
                // instead of jumping.
                created.visualPosition = visualPosition;
                created.direction = direction;
                created.rotation = rotation;
                created.count = count - 1;
            }
        }
        // Spins 0.2 radians per update times direction.X + direction.Y, so (1, 0) turns positive,
        // (-1, 0) turns negative, and (1, -1) would not spin.
        rotation += 0.2f * (direction.X + direction.Y);
    }
    private bool brokenByEntity;
    public override void Drop()
    {
        if (!brokenByEntity)
        {
            return;
        }
        // Out of 100: 0 to 2 (3%) gives a ruby or sapphire evenly, 3 to 15 (13%) Tin, 16 to 25
        // (10%) Cloth, and 26 to 40 (15%) Shroom. 41 to 60 (20%) gives Wood, or Ash one time in
        // five, and 61 to 99 (39%) gives nothing.
        int chooser = Main.rand.Next(100);
        if (chooser <= 2)
        {
            if (Main.rand.Next(2) == 0)
            {
                Item.NewItem<Items.ScarletRuby>(position);
            }
            else
            {
                Item.NewItem<Items.VioletSapphire>(position);
            }
        }
        else if (chooser <= 15)
        {
            Item.NewItem<Items.Tin>(position);
        }
        else if (chooser <= 25)
        {
            Item.NewItem<Cloth>(position);
        }
        else if (chooser <= 40)
        {
            Item.NewItem<Items.Shroom>(position);
        }
        else if (chooser <= 60)
        {
            if (Main.rand.Next(5) == 0)
            {
                Item.NewItem<Ash>(position);
            }
            else
            {
                Item.NewItem<Wood>(position);
            }
        }
    }
    public override void Break(Entity entity)
    {
        // A null entity leaves brokenByEntity false, and Drop then returns without an item.
        if (entity != null)
        {
            brokenByEntity = true;
        }
        base.Break(entity);
    }

}
