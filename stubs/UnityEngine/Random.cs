// Stand-in of the Unity engine (not the real engine): UnityEngine.Random.
namespace UnityEngine
{
    /// <summary>
    /// Random numbers as the engine gives them: the int range excludes its upper bound.
    /// </summary>
    public static class Random
    {
        private static System.Random _random = new System.Random();

        public static float value { get { return (float)_random.NextDouble(); } }

        /// <summary>
        /// Reseeds the generator so a run can be repeated.
        /// </summary>
        public static void InitState(int seed)
        {
            _random = new System.Random(seed);
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return minInclusive < maxExclusive ? _random.Next(minInclusive, maxExclusive) : minInclusive;
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * (float)_random.NextDouble();
        }
    }
}
