/*
 * Defines a container item that holds up to eight other items. Each update it absorbs loose items
 * from the global item list that share its tile. Using it drops every held item onto the eight
 * tiles surrounding the user.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Wotansauge.Items
{
    public class Rucksack : Item
    {
        public bool drop;

        /// <summary>
        /// Holds the absorbed items while they are out of Main.items.
        /// </summary>
        public List<Item> items = new List<Item>();

        public override void Load()
        {
            base.Load();
            texture = Assets.Items["Rucksack"];
            description = Assets.Descriptions["Rucksack"];
        }

        public override bool Use(Entity ent)
        {
            int _x = -1;
            int _y = -1;

            foreach (var i in items.ToArray())
            {
                // If the target tile is impassable, the item falls back to the rucksack's own
                // position.
                if(Tile.ReturnTile(ent.position + new Point(_x, _y)).type != Tile_Type.Impassable)
                    i.position = ent.position + new Point(_x, _y);

                else
                    i.position = position;

                i.visualPosition = visualPosition;
                i.Drop(ent);
                items.Remove(i);

                // The offsets run row by row from (-1,-1) to (1,1): after (1,-1), X passes 1, so
                // it resets to -1 and Y moves to 0.
                if ((_x += 1) > 1)
                {
                    _x = -1;
                    _y++;
                }
                // This skips the centre, so (-1,0) is followed by (1,0) and no item lands on the
                // user's own tile.
                if (_x == 0 && _y == 0) _x++;
            }
            return base.Use(ent);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            if (items.Count < 8)
            {
                foreach (var i in Main.items.ToArray())
                {
                    // Capacity is checked again inside the loop, so absorbing stops at exactly
                    // eight.
                    if (i != this && i.position == position && items.Count < 8)
                    {
                        items.Add(i);
                        Main.items.Remove(i);
                    }
                }
            }
        }
    }
}
