using Wotansauge.Items;

namespace Wotansauge.Tiles;

/// <summary>
/// Passable tile that hits any entity entering it and drops a PopRocks item when broken.
/// </summary>
public class PopRocks : Tile
{
	public override void Load()
	{
		texture = Assets.Tiles["PopRocks"];
        description = Assets.Descriptions["PopRocks"];
        type = Tile_Type.Passable;
		health = 1;
		base.Load();
	}

	public override void OnEnter(Entity entity)
	{
		base.OnEnter(entity);

		// Calls Hit with no arguments, whatever its default damage is.
		entity.Hit();
	}

	public override void Drop()
	{
        base.Drop();
        Item.NewItem<Items.PopRocks>(position);
    }
}
