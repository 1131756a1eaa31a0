// Stand-in for the ad network SDK: its start-up calls.
namespace Heyzap
{
    /// <summary>
    /// The SDK's start-up: each call prints one line, "[ads] ...".
    /// </summary>
    public static class HeyzapAds
    {
        public delegate void NetworkCallbackListener(string _network, string _callback);

        public static void SetBundleIdentifier(string _bundleId)
        {
            AdUnit.Print("bundle " + _bundleId);
        }

        public static void Start(string _publisherId, int _options)
        {
            AdUnit.Print("start " + _publisherId);
        }

        public static void ShowMediationTestSuite()
        {
            AdUnit.Print("mediation test suite");
        }

        public static void SetNetworkCallbackListener(NetworkCallbackListener _listener)
        {
            AdUnit.Print("network listener set");
        }
    }
}
