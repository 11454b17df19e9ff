/*
 * Items either lie on the tile grid in Main.items or are held in an entity's item slot, and their
 * visual position and scale ease toward rest each frame. Dropping an item onto another item on the
 * same tile checks Crafting.recipes and replaces both with the result. Use counts down useCount,
 * advances the sprite frame and clears the holder's slot when the count reaches zero. The two
 * NewItem factories build an item either from T or by full type name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

using Wotansauge.Tiles;
using Wotansauge.Items;

namespace Wotansauge
{
    public abstract class Item : Thing
    {
        public int value;

        /// <summary>
        /// At -1 Use neither animates nor consumes the item, because it is neither above nor equal
        /// to zero.
        /// </summary>
        public int useCount = -1;
        int useCountOrg = 1;

        bool consumable;

        public override void Load()
        {
            visualPosition = position.ToVector2() * Main.TILE_SIZE;

            // useCount must hold its starting value before Load runs, since the frame step in Use
            // is derived from this copy.
            useCountOrg = useCount;
        }

        public virtual void HeldUpdate(Entity ent)
        {
            scale = MathHelper.Lerp(scale, 1, 0.1f);
            rotation = MathHelper.Lerp(rotation, 0, 0.1f);
        }

        public override void Update(GameTime gameTime)
        {
            visualPosition = new Vector2(MathHelper.Lerp(visualPosition.X, position.ToVector2().X * Main.TILE_SIZE, 0.1f),
                MathHelper.Lerp(visualPosition.Y, position.ToVector2().Y * Main.TILE_SIZE, 0.1f));

            scale = MathHelper.Lerp(scale, 1, 0.1f);
        }

        public virtual void PickUp(Entity ent)
        {
            // Scale jumps to 1.5 and HeldUpdate then eases it back to 1 for a pop effect.
            Main.items.Remove(this);

            scale = 1.5f;
        }

        public virtual void Drop(Entity ent)
        {
            // The loop runs over a copy because a match removes an item from Main.items during it.
            foreach (Item item in Main.items.ToArray())
            {
                if (item.position == position)
                {
                    if (Crafting.recipes.ContainsKey((item.GetType(), GetType())))
                    {
                        
                        // Only the ground item is removed; the dropped item is never added to
                        // Main.items, so both ingredients leave the world and NewItem adds the
                        // result.
                        Main.items.Remove(item);

                        // The Rocks type argument is ignored here because a type name is passed;
                        // the result is created by reflection from its full name.
                        Item newItem = Item.NewItem<Wotansauge.Items.Rocks>(position, Crafting.recipes[(item.GetType(), GetType())].FullName); ;

                        if (Main.doDiscord)
                            Main.discordClient.UpdateState("Just crafted: " + newItem.GetType().Name);

                        // Returning skips adding the dropped item and skips the tile's
                        // OnDroppedItem call; only the first matching item on the tile is used.
                        return;
                    }
                }
            }

            Main.items.Add(this);

            scale = 1.5f;
            Tile.ReturnTile(position).OnDroppedItem(this);
        }

        public virtual bool Use(Entity ent)
        {
            if (useCount > 0)
            {
                // With a starting useCount of 6 the step is 6/3+1=3, so the frame advances when
                // the old count is 6 and when it is 3, which is two steps over six uses.
                if (useCount-- % (useCountOrg / 3 + 1) == 0)
                    frame.Y++;

                rotation = flip ? -MathHelper.Pi : MathHelper.Pi;

                // The thrust of 24 pixels toward the facing direction and the half-turn are both
                // eased back by the per-frame updates.
                visualPosition += ent.direction.ToVector2() * 24;
            }

            if (useCount == 0)
                consumable = true;
            else
                consumable = false;


            // When the count reaches 0 the holder's slot is emptied, and the method still returns
            // true.
            if (consumable)
                ent.item = null;

            return true;
        }

        public bool PlaceTile <T> (Entity ent, bool canPlaceInWater = false, float rot = 0) where T : Tile, new()
        {
            Tile candidate = Tile.ReturnTile(ent.Front);

            // In water mode only a Water tile is accepted, and a null tile fails as well.
            if (canPlaceInWater && candidate is not Water )
                return false;

            if (!canPlaceInWater)
                if (candidate == null || (candidate.type != Tile_Type.Empty) || candidate.waterTile)
                    return false;

            Tile tile = Tile.NewTile<T>(ent.Front, true);

            tile.position = ent.Front;

            tile.rotation = rot;

            // The new tile copies the replaced tile's waterTile flag, so the spot keeps its water
            // state.
            tile.waterTile = candidate.waterTile;
            
            return true;
        }

        public static Item NewItem <T> (Point pos, string directFromName = "") where T : Item, new ()
        {
            Item item;
            // An empty name builds a T; any other name is resolved with Type.GetType, and T is
            // then ignored.
            if (directFromName == "")
                item = new T();
            else
                item = (Item)Activator.CreateInstance(Type.GetType(directFromName));

            item.position = pos;

            // Load runs before scale is set, so it captures useCountOrg and snaps visualPosition
            // to the tile.
            item.Load();

            item.scale = 1;

            Main.items.Add(item);

            return item;
        }

        public static Item NewItem<T>(Entity entity, string directFromName = "") where T : Item, new()
        {
            Item item;
            if (directFromName == "")
                item = new T();
            else
                item = (Item)Activator.CreateInstance(Type.GetType(directFromName));

            // Any currently held item is dropped first, which can itself trigger crafting with
            // items on that tile.
            entity.item?.Drop(entity);

            item.position = entity.position;

            item.Load();

            // The new item was never added to Main.items, so PickUp here mainly sets the 1.5 pop
            // scale.
            item.PickUp(entity);

            entity.item = item;

            return item;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // frame picks a TILE_SIZE cell from the sprite sheet, and Main.OFFSET is used as the
            // rotation origin.
            spriteBatch.Draw(texture, visualPosition, new Rectangle(frame * new Point(Main.TILE_SIZE), new Point(Main.TILE_SIZE)), Color.White, 
                rotation + (flip ? MathHelper.Pi : 0), new Vector2(Main.OFFSET), scale, flip ? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0);
        }
    }

}
