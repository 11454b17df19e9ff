// Stand-in for Penumbra, the 2D lighting renderer, which no registry here serves.
// Not a renderer: a game component that only holds the lights and settings the game sets, so the game's code runs; nothing is lit or shadowed.
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Penumbra
{
    public class PenumbraComponent : DrawableGameComponent
    {
        public List<Light> Lights = new List<Light>();
        public Color AmbientColor;

        public PenumbraComponent(Game game) : base(game)
        { }

        /// <summary>
        /// This does nothing here, while Penumbra redirects the scene into its own lit target.
        /// </summary>
        public void BeginDraw()
        { }
    }

    public abstract class Light
    {
        public Vector2 Position, Scale;
        public float Intensity = 1f;
        public bool Enabled = true;
    }

    public class PointLight : Light
    { }
}
