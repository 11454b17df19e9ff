/*
 * Shared enums: the actions entities can take, and the four tile categories that code such as
 * TinPick checks.
 */
using Microsoft.Xna.Framework;

namespace Wotansauge
{
    public enum Actions
    {
        Left,
        Right,
        Up,
        Down,
        Interact,
        Drop,
        Examine,
        LookLeft,
        LookRight,
        LookUp,
        LookDown,
        FirstItem,
        SecondItem,
        ThirdItem,
    }

    public enum Tile_Type
    {
        /// <summary>
        /// TinPick treats Empty as nothing to hit.
        /// </summary>
        Empty,
        Passable,
        Obscured,
        Impassable,
    }
}
