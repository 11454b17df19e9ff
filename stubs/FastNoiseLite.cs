// Stand-in for FastNoiseLite, which no registry here serves: a small working
// replacement written from the game's calls, with only the members the rooms use.
// It is not the real library; its output differs from it, but it is real seeded
// noise, deterministic for a seed, and returns values in [-1, 1].

using System;

public class FastNoiseLite
{
    public enum NoiseType { OpenSimplex2, Perlin, Cellular }

    public enum FractalType { None, PingPong }

    private readonly int seed;
    private NoiseType noiseType = NoiseType.OpenSimplex2;
    private FractalType fractalType = FractalType.None;
    private float frequency = 0.01f;
    private int octaves = 3;
    private float lacunarity = 2f;
    private float gain = 0.5f;
    private float pingPongStrength = 2f;

    public FastNoiseLite(int seed)
    {
        this.seed = seed;
    }

    public void SetNoiseType(NoiseType type) { noiseType = type; }
    public void SetFractalType(FractalType type) { fractalType = type; }
    public void SetFrequency(float value) { frequency = value; }
    public void SetFractalOctaves(int value) { octaves = value; }
    public void SetFractalLacunarity(float value) { lacunarity = value; }
    public void SetFractalGain(float value) { gain = value; }
    public void SetFractalPingPongStrength(float value) { pingPongStrength = value; }

    public float GetNoise(float x, float y)
    {
        x *= frequency;
        y *= frequency;
        if (fractalType == FractalType.None || octaves < 1)
        {
            return Single(seed, x, y);
        }

        // Amplitudes gain^i, scaled so they add up to 1 (gain^0 = 1, so never zero).
        float total = 0f, a = 1f;
        for (int i = 0; i < octaves; ++i)
        {
            total += Math.Abs(a);
            a *= gain;
        }
        float amp = 1f / total, sum = 0f;
        for (int i = 0; i < octaves; ++i)
        {
            sum += PingPong((Single(seed + i, x, y) + 1f) * pingPongStrength) * amp;
            x *= lacunarity;
            y *= lacunarity;
            amp *= gain;
        }
        return Math.Clamp(sum * 2f - 1f, -1f, 1f);
    }

    // Folds t into a triangle wave 0..1..0 with period 2.
    private static float PingPong(float t)
    {
        t -= 2f * MathF.Floor(t * 0.5f);
        return t < 1f ? t : 2f - t;
    }

    private float Single(int s, float x, float y)
    {
        // OpenSimplex2 is served by the same gradient noise as Perlin here.
        return noiseType == NoiseType.Cellular ? Cellular(s, x, y) : Gradient(s, x, y);
    }

    private static int Hash(int s, int ix, int iy)
    {
        unchecked
        {
            uint h = (uint)s ^ ((uint)ix * 0x27D4EB2Du) ^ ((uint)iy * 0x165667B1u);
            h ^= h >> 15;
            h *= 0x85EBCA6Bu;
            h ^= h >> 13;
            h *= 0xC2B2AE35u;
            h ^= h >> 16;
            return (int)(h & 0x7FFFFFFF);
        }
    }

    private static float Corner(int s, int ix, int iy, float dx, float dy)
    {
        // One of 8 unit gradients (axes and diagonals), dotted with the offset.
        const float D = 0.70710678f;
        switch (Hash(s, ix, iy) & 7)
        {
            case 0: return dx;
            case 1: return -dx;
            case 2: return dy;
            case 3: return -dy;
            case 4: return (dx + dy) * D;
            case 5: return (dx - dy) * D;
            case 6: return (-dx + dy) * D;
            default: return (-dx - dy) * D;
        }
    }

    private static float Fade(float t)
    {
        return t * t * t * (t * (t * 6f - 15f) + 10f);
    }

    private static float Gradient(int s, float x, float y)
    {
        int ix = (int)MathF.Floor(x), iy = (int)MathF.Floor(y);
        float fx = x - ix, fy = y - iy;
        float u = Fade(fx), v = Fade(fy);
        float a = Corner(s, ix, iy, fx, fy) + u * (Corner(s, ix + 1, iy, fx - 1f, fy) - Corner(s, ix, iy, fx, fy));
        float b = Corner(s, ix, iy + 1, fx, fy - 1f) + u * (Corner(s, ix + 1, iy + 1, fx - 1f, fy - 1f) - Corner(s, ix, iy + 1, fx, fy - 1f));
        // 2D gradient noise peaks near sqrt(2)/2, so stretch it towards [-1, 1].
        return Math.Clamp((a + v * (b - a)) * 1.41421356f, -1f, 1f);
    }

    private static float Cellular(int s, float x, float y)
    {
        int ix = (int)MathF.Floor(x), iy = (int)MathF.Floor(y);
        float best = float.MaxValue;
        for (int j = iy - 1; j <= iy + 1; ++j)
        {
            for (int i = ix - 1; i <= ix + 1; ++i)
            {
                int h = Hash(s, i, j);
                float px = i + (h & 0xFFFF) / 65535f;
                float py = j + ((h >> 16) & 0x7FFF) / 32767f;
                float d = (px - x) * (px - x) + (py - y) * (py - y);
                best = Math.Min(best, d);
            }
        }
        // Distance to the nearest feature point, about 0..1, mapped to [-1, 1].
        return Math.Clamp(MathF.Sqrt(best) * 2f - 1f, -1f, 1f);
    }
}
