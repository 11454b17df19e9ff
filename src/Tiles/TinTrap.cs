/*
 * A passable trap with 3 health that drops a TinTrap item when broken. It springs only while
 * frame.Y is 0: the entering entity gets Paralysis for 300 and is hit with 2, and the frame moves
 * to the sprung row.
 */
using Wotansauge;
using Wotansauge.Items;
using Wotansauge.Effects;
using Microsoft.Xna.Framework;

namespace Wotansauge.Tiles;

public class TinTrap : Tile
{
	public override void Load()
	{   
		texture = Assets.Tiles["HuntingTrap"];
        description = Assets.Descriptions["TinTrap"];
		type = Tile_Type.Passable;
		health = 3;
		base.Load();
	}
	public override void OnEnter(Entity entity)
	{
		// Nothing in this class sets frame.Y back to 0, so once sprung the trap ignores later
		// entries.
		if (this.frame.Y == 0)
		{
			Effect.NewEffect<Effects.Paralysis>(entity, 300);
			this.frame.Y = Main.TILE_SIZE;
			entity.Hit(2);
		}
	}
    public override void Drop()
    {
        Item.NewItem<Items.TinTrap>(position);
    }
}
