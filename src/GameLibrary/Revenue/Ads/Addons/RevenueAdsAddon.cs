/*
 * Abstract base for ad addons that declares fetch, show and hide operations for each ad kind and
 * leaves them all to subclasses. Its initialization coroutine waits one frame, resolves the
 * backend addon and copies that backend's initialized state, and deinitialization drops the
 * backend reference.
 */
using GameLibrary.Core.App;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Revenue.Ads.Addons.Config;
using GameLibrary.Revenue.Ads.Addons.Interfaces;
using System.Collections;

namespace GameLibrary.Revenue.Ads.Addons
{
    public abstract class RevenueAdsAddon : Core.Addons.Addon, IRevenueAdsAddon
    {
        protected IBackendAddon m_backend;

        public abstract void FetchBannerAd();
        public abstract void ShowTopBannerAd();
        public abstract void ShowBottomBannerAd();
        public abstract void HideBannerAd();
        public abstract void HideAndRefreshBannerAd();

        public abstract void FetchIncentivizedAd();
        public abstract bool ShowIncentivizedAd();

        public abstract void FetchInterstitialAd();
        public abstract bool ShowInterstitialAd();

        public abstract void FetchVideoAd();
        public abstract bool ShowVideoAd();

        protected RevenueAdsAddon(RevenueAdsAddonConfig _config)
            : base(_config) { }

        /// <summary>
        /// The one-frame yield comes before the backend lookup, and IsInitialized copies the
        /// backend's state only at that moment, so it does not track later changes.
        /// </summary>
        protected override IEnumerator InitializeImpl(GameApp _theApp)
        {
            yield return null;
            m_backend = GetBackEndAddon();
            IsInitialized = m_backend.IsInitialized;
        }

        protected override void DeinitializeImpl()
        {
            // Clearing the reference leaves subclasses with a null m_backend until the next
            // initialization.
            m_backend = null;
        }
    }
}
