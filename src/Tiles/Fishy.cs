/*
 * Slowly turning, pulsing fish on water, which can drop a Fishy item and may turn back into plain
 * Water after a while.
 */
using System;
using Microsoft.Xna.Framework;
using Wotansauge.Items;

namespace Wotansauge.Tiles;

public class Fishy : Tile
{
	public int aliveCounter;

	public override void Load()
	{
		texture = Assets.Tiles["Fishy"];
		description = Assets.Descriptions["Fishy"];
		type = Tile_Type.Passable;
		health = 1;
		randomDir = true;
		waterTile = true;
        waterMoveMultiplier = 1;
		base.Load();
	}

	public override void Update(GameTime gameTime)
	{
		base.Update(gameTime);

		// Brightness swings between 64 and 192.
		int mul = (int)(Math.Sin(aliveCounter * 0.05f) * 64 + 128);
		color = new Color(mul, mul, mul, mul);

		// From 180 updates on, each multiple of 60 gives a 1 in 10 chance to become Water.
		if (++aliveCounter >= 3 * 60 && aliveCounter % 60 == 0 && Main.rand.Next(10) == 0) NewTile<Water>(position);

		rotation += 0.01f;
	}

	public override void Drop()
	{
        Item.NewItem<Items.Fishy>(position);
	}
}
