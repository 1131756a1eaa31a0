// Stand-in for the Unity engine: game time; every frame lasts exactly 1/60 s of real time.
namespace UnityEngine
{
    /// <summary>Game time: each frame advances real time by 1/60 s and game time by 1/60 s times timeScale.</summary>
    public static class Time
    {
        private const double c_step = 1.0 / 60.0;

        internal static double s_time;
        internal static double s_unscaledTime;
        private static float s_timeScale = 1f;
        private static int s_frameCount;

        public static float deltaTime
        {
            get { return (float)(c_step * s_timeScale); }
        }

        public static float unscaledDeltaTime
        {
            get { return (float)c_step; }
        }

        public static float time
        {
            get { return (float)s_time; }
        }

        public static float unscaledTime
        {
            get { return (float)s_unscaledTime; }
        }

        public static float realtimeSinceStartup
        {
            get { return (float)s_unscaledTime; }
        }

        public static float timeScale
        {
            get { return s_timeScale; }
            set { s_timeScale = value < 0f ? 0f : value; }
        }

        public static int frameCount
        {
            get { return s_frameCount; }
        }

        internal static void Advance()
        {
            s_frameCount++;
            s_unscaledTime = s_frameCount * c_step;
            s_time += c_step * s_timeScale;
        }

        internal static void Reset()
        {
            s_frameCount = 0;
            s_unscaledTime = 0;
            s_time = 0;
            s_timeScale = 1f;
        }
    }
}
