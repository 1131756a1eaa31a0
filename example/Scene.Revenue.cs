using GameLibrary.Revenue.Ads.Addons.Tools;
using GameLibrary.Revenue.Ads.Heyzap.Addons.Config;
using GameLibrary.Revenue.Ads.Heyzap.Addons.Tools;
using GameLibrary.Revenue.IAP.Addons.Config;
using GameLibrary.Revenue.IAP.Addons.Data;
using UnityEngine;

namespace Example
{
    public static partial class Scene
    {
        public static InAppPurchaseCatalog Catalog;
        public static RevenueInAppBackendAddonConfig InAppConfig;
        public static HeyzapRevenueAdsAddonConfig AdsConfig;
        public static GameObject Revenue;

        /// <summary>
        /// The in-app purchase addon with its catalog, the ad backend and ads addons, and the
        /// object holding the ad proxies, woken once the app is ready.
        /// </summary>
        static partial void BuildRevenue()
        {
            Catalog = Asset<InAppPurchaseCatalog>("Catalog");
            InAppConfig = Asset<RevenueInAppBackendAddonConfig>("RevenueInApp");
            InAppConfig.InAppPurchaseCatalog = Catalog;
            AdsConfig = Asset<HeyzapRevenueAdsAddonConfig>("HeyzapAds");
            App.AddonConfigs.Add(InAppConfig);
            App.AddonConfigs.Add(Asset<HeyzapBackendAddonConfig>("HeyzapBackend"));
            App.AddonConfigs.Add(AdsConfig);

            Revenue = new GameObject("Revenue");
            Revenue.SetActive(false);
            Object.DontDestroyOnLoad(Revenue);
            Revenue.AddComponent<RevenueAdsAddonProxy>();
            Revenue.AddComponent<HeyzapBackendAddonProxy>();
            App.OnAppReadyEvent.AddListener(() => Revenue.SetActive(true));
        }
    }
}
