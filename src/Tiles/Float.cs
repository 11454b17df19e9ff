/*
 * Passable float tile whose water wobble moves it half as far as normal.
 */
namespace Wotansauge.Tiles;

public class Float : Tile
{
	public override void Load()
	{
		texture = Assets.Tiles["Float"];
        description = Assets.Descriptions["Float"];
		type = Tile_Type.Passable;
		health = 1;
        waterMoveMultiplier = 0.5f;
		base.Load();
	}
}
