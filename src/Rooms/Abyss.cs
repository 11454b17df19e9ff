/*
 * Builds a 64 by 64 room: Load sets worldSize before calling base.Load, then runs GenWorld and
 * PostGen, which puts the player at the centre and a Lantern on every twelfth tile along both
 * axes.
 */
using Wotansauge;
using Wotansauge.Tiles;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Wotansauge.Rooms;

public class Abyss : Map
{
    public override void Load()
	{
		worldSize = new Point(64);
        base.Load();
        GenWorld();
        PostGen();
    }
    public override void GenWorld()
    {
        base.GenWorld(); 
        Point center = new Point(worldSize.X / 2, worldSize.Y / 2);
        player.position = center;
        for (int i = 0; i < worldSize.Y; i++)
        {
            for (int j = 0; j < worldSize.X; j++)
            {
                // On a 64-wide map the indices 0, 12, 24, 36, 48 and 60 pass, which gives a 6 by 6
                // grid of 36 lanterns.
                if (j % 12 == 0 && i % 12 == 0)
                {
                    Tile.NewTile<Lantern>(new Point(j, i));
                }
            }
        }
    }
}
