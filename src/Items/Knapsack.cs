/*
 * Defines a container item that holds up to four other items. Each update it absorbs loose items
 * from the global item list that share its tile, removing them from that list. Using it drops
 * every held item onto tiles around the user in a fixed pattern.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Items
{
    public class Knapsack : Item
    {
        public bool drop;

        /// <summary>
        /// Holds the absorbed items while they are out of Main.items.
        /// </summary>
        public List<Item> items = new List<Item>();

        public override void Load()
        {
            base.Load();
            texture = Assets.Items["Knapsack"];
            description = Assets.Descriptions["Knapsack"];
        }

        public override bool Use(Entity ent)
        {
            int _x = 0;
            int _y = -1;

            // ToArray iterates over a copy, so removing items inside the loop is allowed.
            foreach (var i in items.ToArray())
            {
                // If the target tile is impassable, the item falls back to the knapsack's own
                // position.
                if (Tile.ReturnTile(ent.position + new Point(_x, _y)).type != Tile_Type.Impassable)
                    i.position = ent.position + new Point(_x, _y);

                else
                    i.position = position;

                i.visualPosition = visualPosition;
                i.Drop(ent);
                items.Remove(i);

                // The offsets run (0,-1), (-1,0), (1,0), (0,1): adding 2 past 1 wraps X back by 3
                // and moves down one row, so the user's own tile is skipped.
                _x += 2;
                if (_x > 1)
                {
                    _x -= 3;
                    _y++;
                }
            }
            return base.Use(ent);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            if (items.Count < 4)
            {
                foreach (var i in Main.items.ToArray())
                {
                    // Capacity is checked again inside the loop, so absorbing stops at exactly
                    // four.
                    if (i != this && i.position == position && items.Count < 4)
                    {
                        items.Add(i);
                        Main.items.Remove(i);
                    }
                }
            }
        }
    }
}
