// Stand-in for Unity's UnityEngine.Random, plain: a deterministic seeded generator (System.Random with a
// fixed seed), reseeded whenever the engine is reset so every run draws the same sequence.
using System;

namespace UnityEngine {
    public static class Random {
        private const int DefaultSeed = 12345;
        private static System.Random s_Generator = new System.Random(DefaultSeed);

        static Random() {
            EngineHooks.Reset += () => s_Generator = new System.Random(DefaultSeed);
        }

        // Float in [0, 1], both ends included.
        public static float value {
            get { return s_Generator.Next(0, 0x1000000) / (float)0xFFFFFF; }
        }

        // Int in [minInclusive, maxExclusive); returns min when both are equal.
        public static int Range(int minInclusive, int maxExclusive) {
            if (minInclusive == maxExclusive) {
                return minInclusive;
            }
            if (minInclusive < maxExclusive) {
                return (int)(minInclusive + (long)(s_Generator.NextDouble() * ((long)maxExclusive - minInclusive)));
            }
            // Unity allows min > max: the result is then in (max, min].
            return (int)(minInclusive - (long)(s_Generator.NextDouble() * ((long)minInclusive - maxExclusive)));
        }

        // Float in [minInclusive, maxInclusive].
        public static float Range(float minInclusive, float maxInclusive) {
            return minInclusive + (maxInclusive - minInclusive) * value;
        }

        // A uniformly distributed point inside the circle of radius 1.
        public static Vector2 insideUnitCircle {
            get {
                double angle = s_Generator.NextDouble() * 2.0 * Math.PI;
                double radius = Math.Sqrt(value);
                return new Vector2((float)(Math.Cos(angle) * radius), (float)(Math.Sin(angle) * radius));
            }
        }
    }
}
