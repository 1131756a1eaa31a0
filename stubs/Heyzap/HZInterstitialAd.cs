// Stand-in for the ad network SDK: interstitial ads.
namespace Heyzap
{
    /// <summary>
    /// Interstitial ads, fetched and shown one at a time; the listener hears their states.
    /// </summary>
    public static class HZInterstitialAd
    {
        public delegate void AdDisplayListener(string _adState, string _adTag);

        private static readonly AdUnit s_unit = new AdUnit("interstitial");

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
