// Stand-in for Unity's UnityEngine.Mathf, plain: the float math helpers the game uses.
using System;

namespace UnityEngine {
    public struct Mathf {
        public const float Deg2Rad = (float)(Math.PI / 180.0);
        public const float Rad2Deg = (float)(180.0 / Math.PI);

        public static float Abs(float f) { return Math.Abs(f); }
        public static int Abs(int value) { return Math.Abs(value); }
        public static float Asin(float f) { return (float)Math.Asin(f); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }

        public static float Clamp01(float value) {
            if (value < 0f) {
                return 0f;
            }
            return value > 1f ? 1f : value;
        }

        // Linear interpolation with t clamped to [0, 1].
        public static float Lerp(float a, float b, float t) {
            return a + (b - a) * Clamp01(t);
        }
    }
}
