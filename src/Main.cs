/*
 * Runs the game: a 1280×720 window, a lighting component, an optional Discord client and base
 * recipes. Textures come from PNG files beside the executable, and descriptions from a JSON file.
 * Startup then builds the player and a Mud room. Each frame copies held keys into PressedActions,
 * then updates the room, the player, every tile and the room's lists, and eases the camera. Draw
 * renders the room back to front through the camera translation, with a black overlay while a
 * transition fades. Most state is static, so rooms and tests reach it through Main.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using DiscordRPC;
using Penumbra;

namespace Wotansauge
{
    /// <summary>
    /// The game itself: loads the assets, holds the current room and runs the loop
    /// </summary>
    public class Main : Game
    {
        public const int TILE_SIZE = 32;
        /// <summary>
        /// Half a tile, 16 px.
        /// </summary>
        public const int OFFSET = TILE_SIZE / 2;

        public static GraphicsDeviceManager graphics;
        public static Random rand = new Random();
        /// <summary>
        /// Drawn once, when the type initialises; tests set it directly to get a repeatable world.
        /// </summary>
        public static int seed = rand.Next();

        public static Map room;
        public static Player player;
        public static PenumbraComponent lighting;
        public static DiscordRpcClient discordClient;

        /// <summary>
        /// The top-left of the view in world pixels
        /// </summary>
        public static Vector3 camPos;
        /// <summary>
        /// transition is the fade's progress from 0 to 1; lightScaleMultiplier scales the size of
        /// each new light.
        /// </summary>
        public static float lightScaleMultiplier = 1, waterWave, transition;
        public static bool isTransitioning, godMode, doAI = true, invisible, doDiscord = true;

        /// <summary>
        /// Starts with an entry for every Actions value, all false, so lookups never miss a key.
        /// Update overwrites only the actions bound in keyActions.
        /// </summary>
        public static Dictionary<Actions, bool> PressedActions = Enum.GetValues<Actions>().ToDictionary(action => action, action => false);

        /// <summary>
        /// These forward to whichever room is current, so they follow the room after NewMap
        /// replaces it.
        /// </summary>
        public static Tile[,] map => room.map;
        public static List<Item> items => room.items;
        public static List<NPC> npcs => room.npcs;
        public static List<Particle> particles => room.particles;
        public static List<Text> texts => room.texts;
        public static Random worldRandom => room.worldRandom;

        /// <summary>
        /// WASD moves and the arrow keys only turn; a key held over several frames stays pressed
        /// each frame, it is not one press.
        /// </summary>
        static Dictionary<Keys, Actions> keyActions = new Dictionary<Keys, Actions>()
        {
            { Keys.W, Actions.Up }, { Keys.A, Actions.Left }, { Keys.S, Actions.Down }, { Keys.D, Actions.Right },
            { Keys.Up, Actions.LookUp }, { Keys.Left, Actions.LookLeft }, { Keys.Down, Actions.LookDown }, { Keys.Right, Actions.LookRight },
            { Keys.E, Actions.Interact }, { Keys.Q, Actions.Drop }, { Keys.R, Actions.Examine },
            { Keys.D1, Actions.FirstItem }, { Keys.D2, Actions.SecondItem }, { Keys.D3, Actions.ThirdItem },
        };

        SpriteBatch spriteBatch;

        public Main()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Makes a new room of the type (or of the named type), sets it as the current one and generates it
        /// </summary>
        public static Map NewMap<T>(string directFromName = "") where T : Map, new()
        {
            // An empty name uses T; otherwise T is ignored and the full type name, e.g.
            // "Wotansauge.Rooms.Glass", is resolved by reflection. An unknown name makes
            // Type.GetType return null, and CreateInstance then throws.
            if (directFromName == "")
                room = new T();
            else
                room = (Map)Activator.CreateInstance(Type.GetType(directFromName));

            // The room is current before Load runs, so code during generation that reads Main.map
            // or Main.npcs gets this room.
            room.Load();

            return room;
        }

        public static PointLight NewLight(Vector2 position, float intensity = 1f)
        {
            PointLight light = new PointLight();
            light.Position = position;
            light.Intensity = intensity;
            // At multiplier 1 a light is 4 tiles, 128×128 px.
            light.Scale = new Vector2(TILE_SIZE * 4) * lightScaleMultiplier;

            // Needs lighting, which Initialize creates, so this can't run before it.
            lighting.Lights.Add(light);

            return light;
        }

        protected override void Initialize()
        {
            lighting = new PenumbraComponent(this);
            Components.Add(lighting);

            // With doDiscord off, discordClient stays null, which UnloadContent's null check
            // allows for.
            if (doDiscord)
            {
                discordClient = new DiscordRpcClient(Assets.DISCORD_APP_ID);
                discordClient.Initialize();
            }

            Crafting.AddBaseRecipes();

            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Only the font goes through the content pipeline; the rest are raw PNGs read with
            // Texture2D.FromFile.
            Assets.Font = Content.Load<SpriteFont>("Font");
            Assets.Missing = LoadTexture("Missing");
            Assets.Player = LoadTexture("Player");
            Assets.Light = LoadTexture("Light");
            Assets.Minecart = LoadTexture("Minecart");
            Assets.Black = LoadTexture("Black");
            Assets.TxtFont = LoadTexture("TxtFont");

            // Keys are file names without ".png", e.g. Items/MuddiedStick.png becomes
            // "MuddiedStick", the key MuddiedStick.Load reads.
            LoadTextures(Assets.Tiles, "Tiles");
            LoadTextures(Assets.Items, "Items");
            LoadTextures(Assets.NPCs, "NPCs");
            LoadTextures(Assets.Particles, "Particles");

            // One flat map of names to text, used for items, tiles and messages such as "Hunger"
            // or "First_Hit".
            Assets.Descriptions = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(ContentPath("Descriptions.json")));

            // The player exists before the room is built, and is loaded only once the room is
            // current.
            player = new Player();
            NewMap<Rooms.Mud>();
            player.Load();
        }

        static string ContentPath(string name)
        {
            return Path.Combine(AppContext.BaseDirectory, "Content", name);
        }

        Texture2D LoadTexture(string name)
        {
            return Texture2D.FromFile(GraphicsDevice, ContentPath(name + ".png"));
        }

        void LoadTextures(Dictionary<string, Texture2D> textures, string folder)
        {
            foreach (string file in Directory.GetFiles(ContentPath(folder), "*.png"))
                textures[Path.GetFileNameWithoutExtension(file)] = Texture2D.FromFile(GraphicsDevice, file);
        }

        protected override void UnloadContent()
        {
            discordClient?.Dispose();
        }

        protected override void Update(GameTime gameTime)
        {
            KeyboardState keyboard = Keyboard.GetState();
            if (keyboard.IsKeyDown(Keys.Escape))
                Exit();

            // Held state is copied fresh each frame, so releasing a key clears its action on the
            // next frame.
            foreach (var pair in keyActions)
                PressedActions[pair.Value] = keyboard.IsKeyDown(pair.Key);

            room.Update(gameTime);
            player.Update(gameTime);

            foreach (Tile tile in map)
                tile.Update(gameTime);
            // Each list is copied first, so an update that adds or removes entries doesn't break
            // the loop.
            foreach (Item item in items.ToArray())
                item.Update(gameTime);
            foreach (NPC npc in npcs.ToArray())
                npc.Update(gameTime);
            foreach (Particle particle in particles.ToArray())
                particle.Update(gameTime);
            foreach (Text text in texts.ToArray())
                text.Update(gameTime);

            Vector2 screenCentre = new Vector2(graphics.PreferredBackBufferWidth, graphics.PreferredBackBufferHeight) / 2;
            // Moves 10% of the remaining gap each frame, e.g. 100 px off becomes 90, then 81.
            camPos = Vector3.Lerp(camPos, new Vector3(player.visualPosition - screenCentre, 0), 0.1f);

            // Advances only while transitioning: 0.02 a frame reaches 1 in 50 frames, then clamps
            // and stops.
            if (isTransitioning && (transition += 0.02f) >= 1)
            {
                transition = 1;
                isTransitioning = false;
            }

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            lighting.BeginDraw();
            GraphicsDevice.Clear(Color.Black);

            // Translating by −camPos turns world pixels into screen pixels; PointClamp keeps pixel
            // art sharp.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, null, null, null, Matrix.CreateTranslation(-camPos));

            // Draw order is the layering: tiles, items, NPCs, player, particles, then texts on
            // top.
            foreach (Tile tile in map)
                tile.Draw(gameTime, spriteBatch);
            foreach (Item item in items)
                item.Draw(gameTime, spriteBatch);
            foreach (NPC npc in npcs)
                npc.Draw(gameTime, spriteBatch);
            player.Draw(gameTime, spriteBatch);
            foreach (Particle particle in particles)
                particle.Draw(gameTime, spriteBatch);
            foreach (Text text in texts)
                text.Draw(gameTime, spriteBatch);

            // Placed at camPos, so it covers the screen in world space. Alpha is 1 − transition,
            // so it is fully black at 0 and gone at 1.
            if (isTransitioning)
                spriteBatch.Draw(Assets.Black, new Rectangle((int)camPos.X, (int)camPos.Y, graphics.PreferredBackBufferWidth, graphics.PreferredBackBufferHeight), Color.White * (1 - transition));

            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
