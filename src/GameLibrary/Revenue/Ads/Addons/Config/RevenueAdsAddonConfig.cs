/*
 * Abstract base config for ad addons, holding serializable UnityEvents that report banner,
 * incentivized, interstitial and video ad state, each with a string tag and sometimes a flag.
 * Concrete configs only add the class name, because the addon name is derived from it, and the
 * addon ring is fixed at 3.
 */
using UnityEngine.Events;

namespace GameLibrary.Revenue.Ads.Addons.Config
{
    public abstract class RevenueAdsAddonConfig : Core.Addons.Config.AddonConfig
    {
        /// <summary>
        /// Event for notices that carry only the ad tag string.
        /// </summary>
        [System.Serializable]
        public class RevenueAdsEvent : UnityEvent<string> { }
        /// <summary>
        /// Event for notices that carry a flag first and then the ad tag string.
        /// </summary>
        [System.Serializable]
        public class RevenueAdsBooleanEvent : UnityEvent<bool, string> { }

        public RevenueAdsBooleanEvent OnBannerAdInDisplayEvent;
        public RevenueAdsEvent OnBannerAdUserClickEvent;

        public RevenueAdsBooleanEvent OnIncentivizedAdIsReadyEvent;
        public RevenueAdsEvent OnIncentivizedAdNothing2ShowEvent;
        public RevenueAdsBooleanEvent OnIncentivizedAdAudioMuteRequestEvent;
        public RevenueAdsBooleanEvent OnIncentivizedAdInDisplayEvent;
        public RevenueAdsEvent OnIncentivizedAdUserClickEvent;
        public RevenueAdsBooleanEvent OnIncentivizedAdShouldGiveRewardEvent;

        public RevenueAdsBooleanEvent OnInterstitialAdIsReadyEvent;
        public RevenueAdsEvent OnInterstitialAdNothing2ShowEvent;
        public RevenueAdsBooleanEvent OnInterstitialAdAudioMuteRequestEvent;
        public RevenueAdsBooleanEvent OnInterstitialAdInDisplayEvent;
        public RevenueAdsEvent OnInterstitialAdUserClickEvent;

        public RevenueAdsBooleanEvent OnVideoAdIsReadyEvent;
        public RevenueAdsEvent OnVideoAdNothing2ShowEvent;
        public RevenueAdsBooleanEvent OnVideoAdAudioMuteRequestEvent;
        public RevenueAdsBooleanEvent OnVideoAdInDisplayEvent;
        public RevenueAdsEvent OnVideoAdUserClickEvent;

        /// <summary>
        /// Every occurrence of the base name is removed from the runtime type name, so a subclass
        /// named SampleRevenueAdsAddonConfig yields "Sample".
        /// </summary>
        public override string AddonName => GetType().Name.Replace("RevenueAdsAddonConfig", string.Empty);
        public override int Ring => 3;
    }
}
