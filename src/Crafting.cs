/*
 * Keeps a static table that maps a pair of ingredient item types to the item type they combine
 * into, and fills it through AddBaseRecipes. Item.Drop looks up the types of a dropped item and an
 * item already on that tile, and on a match it replaces both with the result.
 */
using System;
using System.Collections.Generic;

using Wotansauge.Items;

namespace Wotansauge
{
    public static class Crafting
    {
        /// <summary>
        /// The key is the pair of ingredient types and the value is the result type; registering
        /// the same pair again overwrites the earlier result.
        /// </summary>
        public static Dictionary<(Type, Type), Type> recipes = new Dictionary<(Type, Type), Type>();

        public static void NewRecipe <I1, I2, R> ()
            where I1 : Item, new ()
            where I2 : Item, new()
            where R : Item, new()
        {
            recipes[(new I1().GetType (), new I2().GetType ())] = new R().GetType ();
            // The swapped key means ingredient order never matters; when both ingredients share a
            // type, as with Tin and Tin, both lines write the same single key.
            recipes[(new I2().GetType (), new I1().GetType ())] = new R().GetType ();
        }

        public static void AddBaseRecipes ()
        {
            NewRecipe<LightBulb, Rocks, Lantern>();
            NewRecipe<LightBulb, Salt, SeaLantern>();
            NewRecipe<Wood, Rocks, Pickaxe>();
            NewRecipe<Wood, Mud, MuddiedStick>();
            NewRecipe <Wood, Tin, Rail>();
            NewRecipe <Wood, Ash, Fireplace>();
            NewRecipe <Wood, Cloth, Cover>();
            NewRecipe <Rocks, Tin, Firestarter>();
            NewRecipe <Rocks, Cloth, PickBase>();
            NewRecipe <Tin, Tin, TinTrap>();
            NewRecipe <Tin, Cloth, Hoe>();
            NewRecipe <Tin, Ash, Button>();
            NewRecipe <Ash, Cloth, FireThrow>();
            NewRecipe <Cloth, Button, Knapsack>();
            NewRecipe <FlyRock, Tin, TinHead>();
            // Recipes chain here: TinHead comes from FlyRock and Tin, PickBase comes from Rocks
            // and Cloth, and only the two together give TinPick.
            NewRecipe <TinHead, PickBase, TinPick>();
            NewRecipe <Salt, Wood, Float>();
            NewRecipe <Salt, Rocks, PopRocks>();
            NewRecipe <ScarletRuby, Cloth, RubyCloth>();
            NewRecipe <VioletSapphire, Cloth, SapphireCloth>();
            NewRecipe <SapphireCloth, RubyCloth, LuxurySilk>();
            NewRecipe <LuxurySilk, Knapsack, Rucksack>();
        }
    }

}
