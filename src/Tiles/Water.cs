/*
 * An Empty-type water tile with 999 health and a fully transparent colour. On each WhileInside
 * call it multiplies the entity's updateMax by 4 if the entity is affected by water. It also
 * jitters the entity's visual position and advances its frameCounter.
 */
using Wotansauge;
using Wotansauge.Effects;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Tiles;

public class Water : Tile
{
    public int step;
	public override void Load()
	{   
		texture = Assets.Tiles["Water"];
        description = Assets.Descriptions["Water"];
		type = Tile_Type.Empty;
		health = 999;
		waterTile = true;
		color = new Color(0, 0, 0, 0);
		base.Load();
	}
	public override void Update(GameTime gameTime)
	{
		base.Update(gameTime);
	}
	public override void WhileInside(Entity entity)
    {
        if (entity.affectedByWater)
        {
            // The multiplication is applied on every call, not set once.
            entity.updateMax *= 4;
        }
        // A fresh offset of -1 to 1 pixels on each axis is added on every call.
        entity.visualPosition += new Vector2(SharpDX.RandomUtil.NextFloat(Main.rand, -1f, 1f), SharpDX.RandomUtil.NextFloat(Main.rand, -1f, 1f));
        entity.frameCounter++;
    }
}
