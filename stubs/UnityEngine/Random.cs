// Stand-in for the Unity engine: random numbers from a seeded generator (reseeded by Player.Reset).
namespace UnityEngine
{
    /// <summary>Random numbers from one seeded generator; Player.Reset reseeds it with 0.</summary>
    public static class Random
    {
        private static System.Random s_random = new System.Random(0);

        public static float value
        {
            get { return (float)s_random.NextDouble(); }
        }

        public static void InitState(int _seed)
        {
            s_random = new System.Random(_seed);
        }

        public static int Range(int _minInclusive, int _maxExclusive)
        {
            return _maxExclusive <= _minInclusive ? _minInclusive : s_random.Next(_minInclusive, _maxExclusive);
        }

        public static float Range(float _minInclusive, float _maxInclusive)
        {
            return _minInclusive + (float)s_random.NextDouble() * (_maxInclusive - _minInclusive);
        }
    }
}
