using System;
using GameLibrary.Core.App;
using GameLibrary.Core.SaveGame.Data;
using GameLibrary.Revenue.Ads.Addons;
using GameLibrary.Revenue.Ads.Addons.Config;
using GameLibrary.Revenue.Ads.Heyzap.Addons;
using GameLibrary.Revenue.Ads.Heyzap.Addons.Config;
using GameLibrary.Revenue.Ads.Heyzap.SaveGame.Data;

using Heyzap;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace GameLibrary.Revenue.Ads.Heyzap.Integration
{    
    //--------------------------------------------------------------------------
    public class HeyzapManager
    {
        //----------------------------------------------------------------------
        // members
        private RevenueAdsAddon m_owner = null;
        /// <summary>
        /// Set once in the constructor and passed to HeyzapAds.Start in Init. Using a different
        /// publisher ID needs a new manager.
        /// </summary>
        private readonly string m_publisherID;
        private bool m_isInitialized = false;
        /// <summary>
        /// True only while Init runs its setup. A call to Init during that time returns early, and
        /// Init_BannerAd accepts either flag.
        /// </summary>
        private bool m_isInitializing = false;
        private HeyzapAddonUserData    m_addonUserData = null;

        //----------------------------------------------------------------------
        // properties        
        private RevenueAdsAddonConfig AddonConfig { get{ return m_owner.AddonConfig as RevenueAdsAddonConfig; } }
        /// <summary>
        /// Caches the current user's Heyzap data on first use. If the entry is missing or of
        /// another type, the user counts as a non-payer, so ads stay on. Only banners and
        /// interstitials check this; video and incentivized ads ignore it.
        /// </summary>
        private bool UserIsPayer { get{ if (m_addonUserData == null){ m_addonUserData = GameApp.Instance.UserMgr.GetCurrentUser.GetAddonData(HeyzapBackendAddon.ADDON_TOKEN) as HeyzapAddonUserData; } return m_addonUserData != null && m_addonUserData.UserIsPayer.StoredValue;}}

        //----------------------------------------------------------------------
        // construct
        public HeyzapManager(string _publisherID )
        {
            // There is no owner until Init, and every event handler returns early while m_owner is
            // null.
            m_owner = null;
            m_publisherID = _publisherID;

            if (String.IsNullOrEmpty(_publisherID))
            {
            }//end if (String.IsNullOrEmpty(_publisherID))

            m_isInitialized = false;
        }//end public HeyzapManager

        //----------------------------------------------------------------------
        //Band ads
        public void FetchBannerAd()
        {
        }//end bool FetchBannerAd()

        //----------------------------------------------------------------------
        public void ShowTopBannerAd()
        {
            // Banners are shown only to non-payers, and only once Init has completed.
            if (m_isInitialized && !UserIsPayer)
            {
                HZBannerAd.ShowWithOptions(new HZBannerShowOptions
                {
                    Position = "top"
                });
            }
        }//end bool ShowTopBannerAd()

        //----------------------------------------------------------------------
        public void ShowBottomBannerAd()
        {
            if (m_isInitialized && !UserIsPayer)
            {
                HZBannerAd.ShowWithOptions(new HZBannerShowOptions
                {
                    Position = "bottom"
                });
            }
        }//end bool ShowBottomBannerAd()

        //----------------------------------------------------------------------
        public void HideBannerAd()
        {
            // Hiding is gated only by initialization, not by the payer flag.
            if (m_isInitialized)
            {
                HZBannerAd.Hide();
            }
        }//end bool HideBannerAd()

        //----------------------------------------------------------------------
        public void HideAndRefreshBannerAd()
        {
            if (m_isInitialized)
            {
                // Destroys rather than hides the banner, so the next show call has to load a fresh
                // one.
                HZBannerAd.Destroy();
            }
        }//end bool HideAndRefreshBannerAd()

        //----------------------------------------------------------------------
        private void Init_BannerAd()
        {
            // Called from Init while m_isInitializing is true, so the listener is registered
            // during setup. Outside both states this does nothing.
            if (m_isInitialized || m_isInitializing)
            {
                HZBannerAd.AdDisplayListener listener = (_adState, _adTag) => {
                    BannerAdEventHandler(_adState, _adTag);
                };

                HZBannerAd.SetDisplayListener(listener);
            }//end if (m_isInitialized || m_isInitializing)
        }//end private void Init_BannerAd()

        //----------------------------------------------------------------------
        private void BannerAdEventHandler(string _adState, string _adTag)
        {
            // Events that arrive before Init are dropped, since AddonConfig dereferences m_owner.
            if (m_owner == null) { return; }

            /**
             * This event is triggered when a banner has been fetched and is ready to show on the screen.
             */
            if(_adState == "loaded")
            {
                // The states are compared with ==, so a null or unknown state raises nothing.
                // "loaded" and "error" share the display event, with true and false.
                AddonConfig.OnBannerAdInDisplayEvent.Invoke(true, _adTag);
            }

            /**
             * This event is triggered when a banner fails to fetch, usually because there isn't an ad to show.
             */
            if(_adState == "error")
            {
                AddonConfig.OnBannerAdInDisplayEvent.Invoke(false, _adTag);
            }

            /**
             * This event is triggered when the user clicks on the banner.
             */
            if(_adState == "click")
            {
                AddonConfig.OnBannerAdUserClickEvent.Invoke(_adTag);
            }
        }//end private void BannerAdEventHandler(string _adState, string _adTag)

        //----------------------------------------------------------------------
        //Incentivized ads
        public void FetchIncentivizedAd()
        {
            // Skips the fetch while an ad is already cached, so repeated calls do not queue extra
            // requests.
            if (m_isInitialized && !HZIncentivizedAd.IsAvailable())
            {
                HZIncentivizedAd.Fetch();
            }
        }//end bool FetchIncentivizedAd()

        //----------------------------------------------------------------------
        public bool ShowIncentivizedAd()
        {
            if (!m_isInitialized) { return false; }

            if (!HZIncentivizedAd.IsAvailable())
            {
                // Reports the miss through the same handler as SDK events, tagged "client side
                // call", so listeners see a single failure path.
                IncentivizedAdEventHandler("failed", "client side call");
                return false;
            }

            HZIncentivizedAd.Show();
            return true;
        }//end bool ShowIncentivizedAd()

        //----------------------------------------------------------------------
        private void Init_IncentivizedAd()
        {
            // The listener is set before the first fetch so that fetch's "available" or
            // "fetch_failed" result reaches the handler.
            HZIncentivizedAd.AdDisplayListener listener = (_adState, _adTag) => {
                IncentivizedAdEventHandler(_adState, _adTag);
            };

            HZIncentivizedAd.SetDisplayListener(listener);

            if (!HZIncentivizedAd.IsAvailable())
            {
                HZIncentivizedAd.Fetch();
            }
        }//end private void Init_IncentivizedAd()

        //----------------------------------------------------------------------
        private void Terminate_IncentivizedAd()
        {
            // Clearing the listener stops SDK callbacks into this manager after Terminate.
            HZIncentivizedAd.SetDisplayListener(null);
        }

        //----------------------------------------------------------------------
        /**
         * Forwards the incentivized ad events to the addon configuration.
         * */
        private void IncentivizedAdEventHandler(string _adState, string _adTag)
        {
            if (m_owner == null) { return; }

            // _adState must not be null, since Equals is called on it. States not listed below are
            // ignored.
            if (_adState.Equals("show"))
            {
                //This event is activated when an incentivized ad is shown on screen. 
                AddonConfig.OnIncentivizedAdInDisplayEvent.Invoke(true, _adTag);
            }
            else if (_adState.Equals("hide"))
            {
                /**This event is triggered when the incentivized ad is FULLY closed. */
                AddonConfig.OnIncentivizedAdInDisplayEvent.Invoke(false, _adTag);
                // Prepare the next incentivized ad on dismissal so you can show another right away
                HZIncentivizedAd.Fetch();
            }
            else if (_adState.Equals("click"))
            {
                /**This event is triggered when the user clicks on the incentivized ad. */
                AddonConfig.OnIncentivizedAdUserClickEvent.Invoke(_adTag);
            }
            else if (_adState.Equals("failed"))
            {
                /**
                * This event is triggered when the incentivized ad fails to appear when asked.
                * Usually because the ad either fails to load or there was no ad available to show.
                * */
                AddonConfig.OnIncentivizedAdNothing2ShowEvent.Invoke(_adTag);
            }
            else if (_adState.Equals("available"))
            {
                // "available" and "fetch_failed" both report readiness on one event, as true and
                // false.
                AddonConfig.OnIncentivizedAdIsReadyEvent.Invoke(true, _adTag);
            }
            else if (_adState.Equals("fetch_failed"))
            {
                AddonConfig.OnIncentivizedAdIsReadyEvent.Invoke(false, _adTag);
            }
            else if (_adState.Equals("audio_starting"))
            {
                /**
                * This event is triggered right when the incentivized ad begins playing
                * on screen, and right after the 'show' event has been called
                * */
                AddonConfig.OnIncentivizedAdAudioMuteRequestEvent.Invoke(true, _adTag);
            }
            else if (_adState.Equals("audio_finished"))
            {
                /**
                * This event is triggered after an incentivized ad has completely finished,
                * but before the 'incentivized_result' events, and before the 'hide' event has been called.
                * */
                AddonConfig.OnIncentivizedAdAudioMuteRequestEvent.Invoke(false, _adTag);
            }
            else if (_adState.Equals("incentivized_result_complete"))
            {
                /**
                * This event is triggered after an incentivized ad has fully completed,
                * and the result is returned for telling if the user should or should not be rewarded.
                * */
                AddonConfig.OnIncentivizedAdShouldGiveRewardEvent.Invoke(true, _adTag);
            }
            else if (_adState.Equals("incentivized_result_incomplete"))
            {
                /**
                * This event is triggered after an incentivized ad has fully completed,
                * and the result is returned for telling if the user should or should not be rewarded.
                * */
                AddonConfig.OnIncentivizedAdShouldGiveRewardEvent.Invoke(false, _adTag);
            }
        }//end private void IncentivizedAdEventHandler(string _adState, string _adTag)

        //----------------------------------------------------------------------
        //Interstitial ads
        public void FetchInterstitialAd()
        {
            // Payers never fetch interstitials, so no ad is loaded for a user who cannot be shown
            // one.
            if (m_isInitialized && !UserIsPayer && !HZInterstitialAd.IsAvailable())
            {
                HZInterstitialAd.Fetch();
            }//end if (m_isInitialized && !UserIsPayer)
        }//end bool FetchInterstitialAd()

        //----------------------------------------------------------------------
        public bool ShowInterstitialAd()
        {
            // The payer check comes before availability, so a payer gets false without any
            // "failed" event.
            if (!m_isInitialized || UserIsPayer) { return false; }

            if (!HZInterstitialAd.IsAvailable())
            {
                // On a miss, the failure event fires first and then a new fetch starts, so a later
                // call can succeed.
                InterstitialAdEventHandler("failed", "client side call");
                HZInterstitialAd.Fetch();
                return false;
            }

            HZInterstitialAd.Show();
            return true;
        }//end bool ShowInterstitialAd()

        //----------------------------------------------------------------------
        private void Init_InterstitialAd()
        {
            HZInterstitialAd.AdDisplayListener listener = (_adState, _adTag) => {
                InterstitialAdEventHandler(_adState, _adTag);
            };

            // Registered before the first fetch, as with the incentivized listener.
            HZInterstitialAd.SetDisplayListener(listener);

            if (!HZInterstitialAd.IsAvailable())
            {
                HZInterstitialAd.Fetch();
            }
        }//end private void Init_InterstitialAd()

        //----------------------------------------------------------------------
        private void Terminate_InterstitialAd()
        {
            HZInterstitialAd.SetDisplayListener(null);
        }

        //----------------------------------------------------------------------
        /**
         * Forwards the interstitial ad events to the addon configuration.
         * */
        private void InterstitialAdEventHandler(string _adState, string _adTag)
        {
            if (m_owner == null) { return; }

            if (_adState.Equals("show"))
            {
                //This event is activated when an interstitial ad is shown on screen. 
                AddonConfig.OnInterstitialAdInDisplayEvent.Invoke(true, _adTag);
            }
            else if (_adState.Equals("hide"))
            {
                /**
                 * This event is triggered when the interstitial ad is FULLY closed.
                 * */
                AddonConfig.OnInterstitialAdInDisplayEvent.Invoke(false, _adTag);
            }
            else if (_adState.Equals("click"))
            {
                /**
                 * This event is triggered when the user clicks on the interstitial ad.
                 * */
                AddonConfig.OnInterstitialAdUserClickEvent.Invoke(_adTag);
            }
            else if (_adState.Equals("failed"))
            {
                /**
                * This event is triggered when the interstitial ad fails to appear when asked.
                * Usually because the ad either fails to load or there was no ad available to show.
                * */
                AddonConfig.OnInterstitialAdNothing2ShowEvent.Invoke(_adTag);
            }
            else if (_adState.Equals("available"))
            {
                AddonConfig.OnInterstitialAdIsReadyEvent.Invoke(true, _adTag);
            }
            else if (_adState.Equals("fetch_failed"))
            {
                AddonConfig.OnInterstitialAdIsReadyEvent.Invoke(false, _adTag);
            }
            else if (_adState.Equals("audio_starting"))
            {
                /**
                * This event is triggered when the interstitial ad begins playing on screen,
                * right after the 'show' event has been called.
                * */
                AddonConfig.OnInterstitialAdAudioMuteRequestEvent.Invoke(true, _adTag);
            }
            else if (_adState.Equals("audio_finished"))
            {
                /**
                * This event is triggered when the interstitial ad has completely finished,
                * but before the 'hide' event has been called.
                * */
                AddonConfig.OnInterstitialAdAudioMuteRequestEvent.Invoke(false, _adTag);
            }
        }//end private void InterstitialAdEventHandler(string _adState, string _adTag)

        //----------------------------------------------------------------------
        //Video ads
        public void FetchVideoAd()
        {
            // Video ads ignore the payer flag; only initialization and availability gate the
            // fetch.
            if (m_isInitialized && !HZVideoAd.IsAvailable())
            {
                HZVideoAd.Fetch();
            }//end if (m_isInitialized && !HZVideoAd.IsAvailable())
        }//end bool FetchVideoAd()

        //----------------------------------------------------------------------
        public bool ShowVideoAd()
        {
            // Payers are not excluded here, unlike with interstitials.
            if (!m_isInitialized) { return false; }

            if (!HZVideoAd.IsAvailable())
            {
                VideoAdEventHandler("failed", "client side call");
                HZVideoAd.Fetch();
                return false;
            }

            HZVideoAd.Show();
            return true;
        }//end bool ShowVideoAd()

        //----------------------------------------------------------------------
        private void Init_VideoAd()
        {
            HZVideoAd.AdDisplayListener listener = (_adState, _adTag) => {
                VideoAdEventHandler(_adState, _adTag);
            };

            // Registered before the first fetch so its result is delivered.
            HZVideoAd.SetDisplayListener(listener);

            if (!HZVideoAd.IsAvailable())
            {
                HZVideoAd.Fetch();
            }
        }//end private void Init_VideoAd()

        //----------------------------------------------------------------------
        private void Terminate_VideoAd()
        {
            // After this, video events no longer reach VideoAdEventHandler.
            HZVideoAd.SetDisplayListener(null);
        }

        //----------------------------------------------------------------------
        /**
         * Forwards the video ad events to the addon configuration.
         * */
        private void VideoAdEventHandler (string _adState, string _adTag)
        {
            if (m_owner == null) { return; }

            if (_adState.Equals("show"))
            {
                //This event is activated when a video ad is shown on screen.
                AddonConfig.OnVideoAdInDisplayEvent.Invoke(true, _adTag);
            }
            else if (_adState.Equals("hide"))
            {
                /**
                 * This event is triggered when the video ad is FULLY closed.
                 * It is not the same as the incentivized 'hide' event.
                 * */
                AddonConfig.OnVideoAdInDisplayEvent.Invoke(false, _adTag);

                // Prepare the next video on dismissal so you can show another right away
                HZVideoAd.Fetch();
            }
            else if (_adState.Equals("click"))
            {
                /**
                 * This event is triggered when the user clicks on the video ad.
                 * */
                AddonConfig.OnVideoAdUserClickEvent.Invoke(_adTag);
            }
            else if (_adState.Equals("failed"))
            {
                /**
                * This event is triggered when the video ad fails to appear when asked.
                * Usually because the ad either fails to load or there was no ad available to show.
                * */
                AddonConfig.OnVideoAdNothing2ShowEvent.Invoke(_adTag);
            }
            else if (_adState.Equals("available"))
            {
                AddonConfig.OnVideoAdIsReadyEvent.Invoke(true, _adTag);
            }
            else if (_adState.Equals("fetch_failed"))
            {
                AddonConfig.OnVideoAdIsReadyEvent.Invoke(false, _adTag);
            }
            else if (_adState.Equals("audio_starting"))
            {
                /**
                * This event is triggered when the video ad begins playing on screen,
                * right after the 'show' event has been called.
                * */
                AddonConfig.OnVideoAdAudioMuteRequestEvent.Invoke(true, _adTag);
            }
            else if (_adState.Equals("audio_finished"))
            {
                /**
                * This event is triggered when the video ad has completely finished,
                * but before the 'hide' event has been called.
                * */
                AddonConfig.OnVideoAdAudioMuteRequestEvent.Invoke(false, _adTag);
            }
        }//end private void VideoAdEventHandler(string _adState, string _adTag)

        //----------------------------------------------------------------------
        //auxiliary functions
        public void Init(RevenueAdsAddon _owner, HeyzapBackendAddon _backend)
        {
            // A call made while setup is running returns without touching the owner.
            if (m_isInitializing)
            {
                return;
            }//end if (m_isInitializing)

            // The owner is replaced on every accepted call, even once initialized, so events go to
            // the most recent caller.
            m_owner = _owner;

            if (!m_isInitialized)
            {
                m_isInitializing = true;

                // Application.identifier is the app's bundle or package name; it is set ahead of
                // HeyzapAds.Start.
                HeyzapAds.SetBundleIdentifier(Application.identifier);

                // In your highest level function, initialize the SDK with your
                // publisher ID and then initialize the the ad unit that you
                // want to use. If you would like to use more than one ad unit
                // type in your game you will need to initialize each unit before
                // it is used.
                HeyzapAds.Start(m_publisherID, 0); //your publisher ID here
                

                // This will check that the ads are actually loading (in the iOS
                // and Android logs). If they are not loading something is
                // wrong.
                if (Debug.isDebugBuild)
                {
                    // Show the network status window as soon as the app loads
                    HeyzapAds.ShowMediationTestSuite();
                }//end if (Debug.isDebugBuild) i


                // This is used for loggin which mediation networks are showing an ad
                //
                if (Debug.isDebugBuild)
                {
                    // Registered only in debug builds, like the test suite above.
                    HeyzapAds.SetNetworkCallbackListener((_network, _callback) => {
                        if(_callback == "show")
                        {
                            //THis network is showing an ad
                        }
                    });
                }//end if (Debug.isDebugBuild)


                // All four units are set up while m_isInitializing is true, which Init_BannerAd
                // requires. The other three register their listeners and start a first fetch
                // regardless of either flag.
                Init_BannerAd();
                Init_IncentivizedAd();
                Init_InterstitialAd();
                Init_VideoAd();

                // The manager counts as initialized only after all four units are set up.
                m_isInitializing = false;
                m_isInitialized = true;
            }//end if (!m_isInitialized)
        }//end public void Init( HeyzapBackendAddon _backend)

        //----------------------------------------------------------------------
        public void Terminate()
        {
            // Calling this before Init, or a second time, does nothing. Only the listeners are
            // cleared and m_owner is kept. Because the flag is reset, a later Init runs the full
            // setup again, including HeyzapAds.Start.
            if (m_isInitialized)
            {
                Terminate_VideoAd();
                Terminate_InterstitialAd();
                Terminate_IncentivizedAd();
                HZBannerAd.SetDisplayListener(null);

                m_isInitialized = false;
            }//end if (m_isInitialized)
        }//end public void Terminate()
    }//end public class HeyzapManager
}//end namespace GameLibrary.Revenue.Ads.Heyzap.Integration
