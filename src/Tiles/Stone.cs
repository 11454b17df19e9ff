/*
 * An impassable stone tile with 5 health whose rotation is either 0 or π, chosen from worldRandom.
 */
using System;
using Wotansauge;
using Microsoft.Xna.Framework;

namespace Wotansauge.Tiles;

public class Stone : Tile
{
	public override void Load()
	{   
		texture = Assets.Tiles["Stone"];
		description = Assets.Descriptions["Stone"];
		type = Tile_Type.Impassable;
		health = 5;
		rotation = Main.worldRandom.Next(2) == 0 ? MathF.PI : 0;
		base.Load();
	}
}
