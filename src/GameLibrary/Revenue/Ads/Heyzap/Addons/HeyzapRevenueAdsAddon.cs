/*
 * Ads addon that forwards the fetch, show and hide requests of RevenueAdsAddon to the
 * HeyzapManager held by the Heyzap backend addon. After base initialization it takes that manager
 * from the backend and initializes it with itself as owner. It then starts a coroutine that
 * unlocks one interstitial every five minutes of real time. Each request does nothing, or returns
 * false, while no manager is attached: before initialization, after deinitialization, or when the
 * backend is not a HeyzapBackendAddon.
 */
using UnityEngine;
using System.Collections;
using GameLibrary.Core.Data.Property;
using GameLibrary.Core.Addons;
using GameLibrary.Revenue.Ads.Addons;
using GameLibrary.Revenue.Ads.Heyzap.Addons;
using GameLibrary.Revenue.Ads.Heyzap.Addons.Config;
using GameLibrary.Revenue.Ads.Heyzap.Integration;
using GameLibrary.Core.App;

namespace GameLibrary.Revenue.Ads.Heyzap.Addons
{
    //------------------------------------------------------------------
    public sealed class HeyzapRevenueAdsAddon : RevenueAdsAddon
    {
        //----------------------------------------------------------------------
        // members
        private HeyzapManager m_heyzapManager = null;
        /// <summary>
        /// The wake-up coroutine sets this flag and each interstitial attempt clears it, so at most
        /// one interstitial is attempted per five-minute window. It starts false, so no
        /// interstitial can show during the first five minutes.
        /// </summary>
        private bool m_interstitialAllowed = false;
        /// <summary>
        /// Kept so DeinitializeImpl can stop the same coroutine instance that InitializeImpl
        /// started.
        /// </summary>
        private IEnumerator m_wakeupCoroutine = null;

        public HeyzapRevenueAdsAddon (HeyzapRevenueAdsAddonConfig _config) : base(_config) { }

        //----------------------------------------------------------------------
        // RevenueAdsAddon interface
        public override void FetchVideoAd() { if (m_heyzapManager == null) return; m_heyzapManager.FetchVideoAd(); }
        public override bool ShowVideoAd(){ if (m_heyzapManager == null) return false; return m_heyzapManager.ShowVideoAd();}

        public override void FetchIncentivizedAd(){ if (m_heyzapManager == null) return; m_heyzapManager.FetchIncentivizedAd(); }
        public override bool ShowIncentivizedAd(){ if (m_heyzapManager == null) return false; return m_heyzapManager.ShowIncentivizedAd();}

        public override void FetchInterstitialAd(){ if (m_heyzapManager == null) return; m_heyzapManager.FetchInterstitialAd(); }
        /// <summary>
        /// The flag is consumed before the manager is called, so a failed show (paying user, no ad
        /// ready) still uses up the window. For example, a window unlocked at 5:00 and a failed
        /// call at 5:10 leave the next chance at 10:00.
        /// </summary>
        public override bool ShowInterstitialAd(){ if (m_heyzapManager == null) return false; if (!m_interstitialAllowed) return false; m_interstitialAllowed = false; return m_heyzapManager.ShowInterstitialAd();}

        public override void FetchBannerAd(){ if (m_heyzapManager == null) return; m_heyzapManager.FetchBannerAd(); }
        public override void ShowTopBannerAd(){ if (m_heyzapManager == null) return; m_heyzapManager.ShowTopBannerAd(); }
        public override void ShowBottomBannerAd(){ if (m_heyzapManager == null) return; m_heyzapManager.ShowBottomBannerAd(); }
        public override void HideBannerAd(){ if (m_heyzapManager == null) return; m_heyzapManager.HideBannerAd(); }
        public override void HideAndRefreshBannerAd(){ if (m_heyzapManager == null) return; m_heyzapManager.HideAndRefreshBannerAd(); }

        //----------------------------------------------------------------------
        protected override IEnumerator InitializeImpl(GameApp _theApp)
        {
            // Waits for the base initialization to complete before m_backend is read below.
            yield return _theApp.StartCoroutine(base.InitializeImpl(_theApp));

            //initialization of HeyzapManager instance
            var theBackend = m_backend as HeyzapBackendAddon;

            if (theBackend != null)
            {
                m_heyzapManager = theBackend.HeyzapManager;
                // Init records this addon as owner, and from then on the manager's event handlers
                // forward SDK events to this addon's config.
                m_heyzapManager.Init(this, theBackend);
            }

            m_wakeupCoroutine = WakeUpCoroutine();
            // Started without waiting on it; it loops until DeinitializeImpl stops it.
            _theApp.StartCoroutine(m_wakeupCoroutine);
        }//end protected override IEnumerator InitializeImpl(GameApp _theApp)

        //----------------------------------------------------------------------
        protected override void DeinitializeImpl()
        {
            // If GameApp is no longer valid during shutdown, the coroutine is not stopped
            // explicitly.
            if (m_wakeupCoroutine != null && GameApp.IsInstanceValid)
            {
                GameApp.Instance.StopCoroutine(m_wakeupCoroutine);
                m_wakeupCoroutine = null;
            }

            if (m_heyzapManager != null)
            {
                // Clears the SDK display listeners before the reference is dropped.
                m_heyzapManager.Terminate();

                m_heyzapManager = null;
            }
            // Base teardown runs last, after the Heyzap parts are released.
            base.DeinitializeImpl();
        }//end protected override void DeinitializeImpl()

        //----------------------------------------------------------------------
        private IEnumerator WakeUpCoroutine()
        {
            for(;;)
            {
                // This is a real-time wait, so Time.timeScale does not affect it; a game paused
                // with timeScale 0 still unlocks interstitials.
                yield return new WaitForSecondsRealtime(5 * 60);

                // Setting a flag that is already true changes nothing, so unused windows do not
                // stack up.
                m_interstitialAllowed = true;
            }
        }
    }//end public sealed class HeyzapRevenueAdsAddon : RevenueAdsAddon
}//end namespace GameLibrary.Revenue.Ads.Heyzap.Addons
