// Stand-in for the ad network SDK: incentivized ads.
namespace Heyzap
{
    /// <summary>
    /// Incentivized ads, fetched and shown one at a time; the listener hears their states.
    /// </summary>
    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string _adState, string _adTag);

        private static readonly AdUnit s_unit = new AdUnit("incentivized", "audio_starting", "audio_finished", "incentivized_result_complete");

        public static bool IsAvailable()
        {
            return s_unit.IsAvailable();
        }

        public static void Fetch()
        {
            s_unit.Fetch();
        }

        public static void Show()
        {
            s_unit.Show();
        }

        public static void SetDisplayListener(AdDisplayListener _listener)
        {
            s_unit.SetDisplayListener(_listener != null ? _listener.Invoke : null);
        }
    }
}
