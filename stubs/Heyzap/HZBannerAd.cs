// Stand-in for the ad network SDK: banner ads.
namespace Heyzap
{
    /// <summary>
    /// The banner: showing loads one the first time ("loaded") and keeps it until Destroy; each
    /// call prints one line, "[ads] banner ...".
    /// </summary>
    public static class HZBannerAd
    {
        public delegate void AdDisplayListener(string _adState, string _adTag);

        private static AdDisplayListener s_listener;
        private static bool s_loaded;

        public static void ShowWithOptions(HZBannerShowOptions _options)
        {
            AdUnit.Print("banner show " + _options.Position);
            if (!s_loaded)
            {
                s_loaded = true;
                if (s_listener != null)
                {
                    s_listener("loaded", "default");
                }
            }
        }

        public static void Hide()
        {
            AdUnit.Print("banner hide");
        }

        public static void Destroy()
        {
            AdUnit.Print("banner destroy");
            s_loaded = false;
        }

        public static void SetDisplayListener(AdDisplayListener _listener)
        {
            AdUnit.Print("banner listener set");
            s_listener = _listener;
        }
    }
}
