/*
 * A particle that swaps in its own texture after the base load.
 */
namespace Wotansauge.Particles
{
    public class Star : Particle
    {
        public override void Load()
        {
            base.Load();
            texture = Assets.Particles["Star"];
        }
    }
}
