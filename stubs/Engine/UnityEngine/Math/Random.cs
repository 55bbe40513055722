// Stand-in for UnityEngine.Random (Unity engine): the members the game's scripts and the engine use.
using System;

namespace UnityEngine
{
    public static class Random
    {
        private static readonly object Gate = new object();
        private static System.Random rng = new System.Random();

        // Restarts the sequence so the same seed gives the same numbers.
        public static void InitState(int seed)
        {
            lock (Gate) rng = new System.Random(seed);
        }

        // A float in [0, 1], both ends included.
        public static float value
        {
            get
            {
                const int steps = 1 << 24;
                lock (Gate) return rng.Next(0, steps + 1) / (float)steps;
            }
        }

        // A float in [min, max], both ends included.
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (maxInclusive - minInclusive) * value;

        // An int in [min, max): max is excluded, and min is returned when the two are equal.
        // When max < min the result lies in (max, min].
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive == maxExclusive) return minInclusive;
            lock (Gate)
            {
                if (maxExclusive > minInclusive)
                    return (int)(minInclusive + rng.NextInt64((long)maxExclusive - minInclusive));
                return (int)(minInclusive - rng.NextInt64((long)minInclusive - maxExclusive));
            }
        }
    }
}
