// Stand-in of the Unity engine (not the real engine): UnityEngine.Random.
namespace UnityEngine
{
    /// <summary>
    /// Random numbers as the engine gives them: the int range excludes its upper bound.
    /// </summary>
    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return minInclusive < maxExclusive ? _random.Next(minInclusive, maxExclusive) : minInclusive;
        }
    }
}
