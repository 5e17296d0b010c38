// Stand-in for Unity's Mathf.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);

        public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);

        public static float Abs(float f) => Math.Abs(f);

        public static float Clamp01(float value) => value < 0f ? 0f : value > 1f ? 1f : value;

        public static float InverseLerp(float a, float b, float value) => a != b ? Clamp01((value - a) / (b - a)) : 0f;
    }
}
