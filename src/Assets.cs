/*
 * Static holders for the game's shared assets: a font, a few single textures, name-keyed texture
 * tables for NPCs, tiles, items and particles, and a table of description strings that any class
 * can read once they are assigned.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Design;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace Wotansauge
{
    public static class Assets
    {
        public const string DISCORD_APP_ID = "YOUR_DISCORD_APP_ID";
        public static SpriteFont Font;

        public static Texture2D Black;
        public static Texture2D TxtFont;
        /// <summary>
        /// Missing must be assigned before any Entity is constructed, because the Entity
        /// constructor takes its default size from this texture's bounds.
        /// </summary>
        public static Texture2D Missing, Player, Light, Minecart;

        public static Dictionary <string, Texture2D> NPCs = new Dictionary <string, Texture2D > ();
        public static Dictionary <string, Texture2D> Tiles = new Dictionary <string, Texture2D> ();
        public static Dictionary <string, Texture2D> Items = new Dictionary <string, Texture2D> ();
        public static Dictionary <string, Texture2D> Particles = new Dictionary <string, Texture2D> ();

        public static Dictionary <string, string> Descriptions = new Dictionary<string, string> ();
    }
}
