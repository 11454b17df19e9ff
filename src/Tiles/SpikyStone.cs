/*
 * A passable tile with 1 health that hits every entity entering it. When broken it runs the base
 * drop and then adds a Rocks item.
 */
using Wotansauge;
using Wotansauge.Items;
using Wotansauge.Effects;
using Microsoft.Xna.Framework;

namespace Wotansauge.Tiles;

public class SpikyStone : Tile
{
    public override void Load()
	{   
		texture = Assets.Tiles["SpikyStone"];
        description = Assets.Descriptions["SpikyStone"];
		color = new Color(128, 128, 128, 128);
		type = Tile_Type.Passable;
		health = 1;
		base.Load();
	}
    public override void OnEnter(Entity entity)
	{
		base.OnEnter(entity);
		// Called with no argument, unlike TinTrap's Hit(2).
		entity.Hit();
	}
        public override void Drop()
    {
        base.Drop();
        Item.NewItem<Wotansauge.Items.Rocks>(position);
    }
}
