/*
 * An obscured tile that trades dropped items for rewards. An item dropped onto it while counter is
 * 0 is removed from Main.items, and its value is kept in valuedItem. After 181 updates of shaking,
 * it spawns a random reward picked by that value and goes idle again. Its four-row animation
 * advances every 31 updates, separately from any trade.
 */
using Wotansauge;
using Wotansauge.Items;
using Microsoft.Xna.Framework;

namespace Wotansauge.Tiles;

public class TreasureMaw : Tile
{
    public int frameCounter;
    public int counter;
    public int valuedItem;
	public override void Load()
	{   
		texture = Assets.Tiles["TreasureMaw"];
		description = Assets.Descriptions["TreasureMaw"];
		type = Tile_Type.Obscured;
		health = 999;
		base.Load();
	}
    public override void Update(GameTime gameTime)
    {
        // Health is restored at the start of every update, so damage does not build up across
        // updates.
        health = 999;
		base.Update(gameTime);
        frameCounter += 1;
        if (frameCounter > 30)
        {
            // A literal step of 32 per row; rows 0, 32, 64 and 96 cycle.
            frame.Y += 32;
            if (frame.Y > 96)
            {
                frame.Y = 0;
            }
            frameCounter = 0;
        }
        if (valuedItem > 0)
        {
            // While a trade is pending, each update jitters the drawn position by -2 to 2 pixels
            // on each axis.
            visualPosition += new Vector2(Main.rand.Next(-2, 3), Main.rand.Next(-2, 3));
            counter += 1;
            if (counter > 180)
            {
                // Value 1 gives Tin, Ash or Firestarter, and value 2 gives VioletSapphire,
                // ScarletRuby or LuxurySilk, each at 1 in 3. Any other positive value gives Atine
                // or Myc evenly.
                switch (valuedItem)
                {
                    case 1:
                    int chooser = Main.rand.Next(3);
                    if (chooser == 0)
                    {
                        Item.NewItem<Items.Tin>(position);
                    }
                    else if (chooser == 1)
                    {
                        Item.NewItem<Ash>(position);
                    }
                    else
                    {
                        Item.NewItem<Firestarter>(position);
                    }
                    break;
                    case 2:
                    chooser = Main.rand.Next(3);
                    if (chooser == 0)
                    {
                        Item.NewItem<Items.VioletSapphire>(position);
                    }
                    else if (chooser == 1)
                    {
                        Item.NewItem<Items.ScarletRuby>(position);
                    }
                    else
                    {
                        Item.NewItem<LuxurySilk>(position);
                    }
                    break;
                    default:
                    if (Main.rand.Next(2) == 0)
                    {
                        Item.NewItem<Atine>(position);
                    }
                    else
                    {
                        Item.NewItem<Myc>(position);
                    }
                    break;
                }
                // Clearing both fields returns the maw to idle, so OnDroppedItem accepts the next
                // item.
                counter = 0;
                valuedItem = 0;
            }
        }
    }
    public override void OnDroppedItem(Item item)
    {
        if (counter == 0)
        {
            Main.items.Remove(item);
            valuedItem = item.value;
        }
    }
    public override void Hit(Entity entity, float damage = 1)
    {
        base.Hit(entity, damage);
        // Whatever hits the maw is hit back in return.
        entity.Hit();
    }
}
