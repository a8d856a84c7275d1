// Stand-in for the Unity engine (UnityEngine): Random, seeded pseudo-random numbers.
using System;

namespace UnityEngine
{
    public static class Random
    {
        private static System.Random sRandom = new System.Random();
        private static int sSeed;

        public static int seed
        {
            get { return sSeed; }
            set { InitState(value); }
        }

        public static void InitState(int seed)
        {
            sSeed = seed;
            sRandom = new System.Random(seed);
        }

        public static float value { get { return NextInclusive(); } }

        // Float range includes max, as the engine's.
        public static float Range(float min, float max)
        {
            return min + NextInclusive() * (max - min);
        }

        private static float NextInclusive() { return (float)(sRandom.Next(0, 16777217) / 16777216.0); }

        // Int range excludes max, as the engine's; returns min when max <= min.
        public static int Range(int min, int max)
        {
            if (max <= min) return min;
            return sRandom.Next(min, max);
        }

    }
}
