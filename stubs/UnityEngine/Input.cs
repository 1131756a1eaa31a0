// Stand-in for the Unity engine: touch input, set by the host.
namespace UnityEngine
{
    /// <summary>Touch input: the touches the host last simulated (they stay until replaced).</summary>
    public static class Input
    {
        private static Touch[] s_touches = new Touch[0];
        private static bool s_touchPressureSupported;

        public static int touchCount
        {
            get { return s_touches.Length; }
        }

        public static Touch[] touches
        {
            get { return (Touch[])s_touches.Clone(); }
        }

        public static bool touchPressureSupported
        {
            get { return s_touchPressureSupported; }
        }

        public static Touch GetTouch(int _index)
        {
            return s_touches[_index];
        }

        /// <summary>Host side: replaces the current touches.</summary>
        public static void SimulateTouches(params Touch[] _touches)
        {
            s_touches = _touches == null ? new Touch[0] : (Touch[])_touches.Clone();
        }

        /// <summary>Host side: whether the device reports touch pressure.</summary>
        public static void SetTouchPressureSupported(bool _supported)
        {
            s_touchPressureSupported = _supported;
        }
    }
}
