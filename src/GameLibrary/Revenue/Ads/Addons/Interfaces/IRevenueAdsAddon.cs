namespace GameLibrary.Revenue.Ads.Addons.Interfaces
{
    /// <summary>
    /// An ad addon: banners, incentivized, interstitial and video ads.
    /// </summary>
    public interface IRevenueAdsAddon
    {
        void FetchBannerAd();
        void ShowTopBannerAd();
        void ShowBottomBannerAd();
        void HideBannerAd();
        void HideAndRefreshBannerAd();

        void FetchIncentivizedAd();
        bool ShowIncentivizedAd();

        void FetchInterstitialAd();
        bool ShowInterstitialAd();

        void FetchVideoAd();
        bool ShowVideoAd();
    }
}
