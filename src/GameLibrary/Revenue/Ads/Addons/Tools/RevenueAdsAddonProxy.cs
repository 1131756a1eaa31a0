/*
 * MonoBehaviour that relays every ad event from each registered ad addon's config into its own
 * matching events, so scene objects can wire listeners in the inspector without touching the
 * configs. Awake subscribes one handler per config event, OnDestroy removes them in reverse order,
 * and each handler re-invokes the matching proxy event with the same arguments. The config events
 * are shared by every proxy, so each live proxy adds its own set of listeners, and events from all
 * ad addons arrive on the same proxy events.
 */
using UnityEngine;
using GameLibrary.Core.App;
using GameLibrary.Core.Utils;
using GameLibrary.Revenue.Ads.Addons.Config;
using GameLibrary.Revenue.Ads.Addons.Interfaces;
using UnityEngine.Events;

namespace GameLibrary.Revenue.Ads.Addons.Tools
{
    public sealed class RevenueAdsAddonProxy : MonoBehaviour
    {
        /// <summary>
        /// Each public event mirrors the config field of the same name and has the same argument
        /// shape.
        /// </summary>
        public RevenueAdsAddonConfig.RevenueAdsBooleanEvent OnBannerAdInDisplayEvent;
        public RevenueAdsAddonConfig.RevenueAdsEvent OnBannerAdUserClickEvent;

        public RevenueAdsAddonConfig.RevenueAdsBooleanEvent OnIncentivizedAdIsReadyEvent;
        public RevenueAdsAddonConfig.RevenueAdsEvent OnIncentivizedAdNothing2ShowEvent;
        public RevenueAdsAddonConfig.RevenueAdsBooleanEvent OnIncentivizedAdAudioMuteRequestEvent;
        public RevenueAdsAddonConfig.RevenueAdsBooleanEvent OnIncentivizedAdInDisplayEvent;
        public RevenueAdsAddonConfig.RevenueAdsEvent OnIncentivizedAdUserClickEvent;
        public RevenueAdsAddonConfig.RevenueAdsBooleanEvent OnIncentivizedAdShouldGiveRewardEvent;

        public RevenueAdsAddonConfig.RevenueAdsBooleanEvent OnInterstitialAdIsReadyEvent;
        public RevenueAdsAddonConfig.RevenueAdsEvent OnInterstitialAdNothing2ShowEvent;
        public RevenueAdsAddonConfig.RevenueAdsBooleanEvent OnInterstitialAdAudioMuteRequestEvent;
        public RevenueAdsAddonConfig.RevenueAdsBooleanEvent OnInterstitialAdInDisplayEvent;
        public RevenueAdsAddonConfig.RevenueAdsEvent OnInterstitialAdUserClickEvent;

        public RevenueAdsAddonConfig.RevenueAdsBooleanEvent OnVideoAdIsReadyEvent;
        public RevenueAdsAddonConfig.RevenueAdsEvent OnVideoAdNothing2ShowEvent;
        public RevenueAdsAddonConfig.RevenueAdsBooleanEvent OnVideoAdAudioMuteRequestEvent;
        public RevenueAdsAddonConfig.RevenueAdsBooleanEvent OnVideoAdInDisplayEvent;
        public RevenueAdsAddonConfig.RevenueAdsEvent OnVideoAdUserClickEvent;

        /// <summary>
        /// Nothing is subscribed if the GameApp singleton is not valid at Awake, and Awake is not
        /// re-run, so such a proxy stays silent. Addons that implement IRevenueAdsAddon but do not
        /// derive from RevenueAdsAddon are skipped.
        /// </summary>
        private void Awake()
        {
            if (Singleton<GameApp>.IsInstanceValid)
            {
                foreach (var revenueAdsAddon in Singleton<GameApp>.Instance.GetAddons<IRevenueAdsAddon>())
                {
                    if (revenueAdsAddon is RevenueAdsAddon theAddon)
                    {
                        // The as cast yields null for any other config type, and the AddListener
                        // calls below would then throw.
                        var config = theAddon.AddonConfig as RevenueAdsAddonConfig;
                        config.OnBannerAdInDisplayEvent.AddListener(OnBannerAdInDisplayEventHandler);
                        config.OnBannerAdUserClickEvent.AddListener(OnBannerAdUserClickEventHandler);

                        config.OnIncentivizedAdIsReadyEvent.AddListener(OnIncentivizedAdIsReadyEventHandler);
                        config.OnIncentivizedAdNothing2ShowEvent.AddListener(OnIncentivizedAdNothing2ShowEventHandler);
                        config.OnIncentivizedAdAudioMuteRequestEvent.AddListener(OnIncentivizedAdAudioMuteRequestEventHandler);
                        config.OnIncentivizedAdInDisplayEvent.AddListener(OnIncentivizedAdInDisplayEventHandler);
                        config.OnIncentivizedAdUserClickEvent.AddListener(OnIncentivizedAdUserClickEventHandler);
                        config.OnIncentivizedAdShouldGiveRewardEvent.AddListener(OnIncentivizedAdShouldGiveRewardEventHandler);

                        config.OnInterstitialAdIsReadyEvent.AddListener(OnInterstitialAdIsReadyEventHandler);
                        config.OnInterstitialAdNothing2ShowEvent.AddListener(OnInterstitialAdNothing2ShowEventHandler);
                        config.OnInterstitialAdAudioMuteRequestEvent.AddListener(OnInterstitialAdAudioMuteRequestEventHandler);
                        config.OnInterstitialAdInDisplayEvent.AddListener(OnInterstitialAdInDisplayEventHandler);
                        config.OnInterstitialAdUserClickEvent.AddListener(OnInterstitialAdUserClickEventHandler);

                        config.OnVideoAdIsReadyEvent.AddListener(OnVideoAdIsReadyEventHandler);
                        config.OnVideoAdNothing2ShowEvent.AddListener(OnVideoAdNothing2ShowEventHandler);
                        config.OnVideoAdAudioMuteRequestEvent.AddListener(OnVideoAdAudioMuteRequestEventHandler);
                        config.OnVideoAdInDisplayEvent.AddListener(OnVideoAdInDisplayEventHandler);
                        config.OnVideoAdUserClickEvent.AddListener(OnVideoAdUserClickEventHandler);
                    }
                }
            }
        }

        /// <summary>
        /// Unsubscribes against the addons present at destroy time, and removes nothing when the
        /// singleton is no longer valid. Removing a handler that was never added has no effect on a
        /// UnityEvent.
        /// </summary>
        private void OnDestroy()
        {
            if (Singleton<GameApp>.IsInstanceValid)
            {
                foreach (var revenueAdsAddon in Singleton<GameApp>.Instance.GetAddons<IRevenueAdsAddon>())
                {
                    if (revenueAdsAddon is RevenueAdsAddon theAddon)
                    {
                        var config = theAddon.AddonConfig as RevenueAdsAddonConfig;
                        config.OnVideoAdUserClickEvent.RemoveListener(OnVideoAdUserClickEventHandler);
                        config.OnVideoAdInDisplayEvent.RemoveListener(OnVideoAdInDisplayEventHandler);
                        config.OnVideoAdAudioMuteRequestEvent.RemoveListener(OnVideoAdAudioMuteRequestEventHandler);
                        config.OnVideoAdNothing2ShowEvent.RemoveListener(OnVideoAdNothing2ShowEventHandler);
                        config.OnVideoAdIsReadyEvent.RemoveListener(OnVideoAdIsReadyEventHandler);

                        config.OnInterstitialAdUserClickEvent.RemoveListener(OnInterstitialAdUserClickEventHandler);
                        config.OnInterstitialAdInDisplayEvent.RemoveListener(OnInterstitialAdInDisplayEventHandler);
                        config.OnInterstitialAdAudioMuteRequestEvent.RemoveListener(OnInterstitialAdAudioMuteRequestEventHandler);
                        config.OnInterstitialAdNothing2ShowEvent.RemoveListener(OnInterstitialAdNothing2ShowEventHandler);
                        config.OnInterstitialAdIsReadyEvent.RemoveListener(OnInterstitialAdIsReadyEventHandler);

                        config.OnIncentivizedAdShouldGiveRewardEvent.RemoveListener(OnIncentivizedAdShouldGiveRewardEventHandler);
                        config.OnIncentivizedAdUserClickEvent.RemoveListener(OnIncentivizedAdUserClickEventHandler);
                        config.OnIncentivizedAdInDisplayEvent.RemoveListener(OnIncentivizedAdInDisplayEventHandler);
                        config.OnIncentivizedAdAudioMuteRequestEvent.RemoveListener(OnIncentivizedAdAudioMuteRequestEventHandler);
                        config.OnIncentivizedAdNothing2ShowEvent.RemoveListener(OnIncentivizedAdNothing2ShowEventHandler);
                        config.OnIncentivizedAdIsReadyEvent.RemoveListener(OnIncentivizedAdIsReadyEventHandler);

                        config.OnBannerAdUserClickEvent.RemoveListener(OnBannerAdUserClickEventHandler);
                        config.OnBannerAdInDisplayEvent.RemoveListener(OnBannerAdInDisplayEventHandler);
                    }
                }
            }
        }

        /// <summary>
        /// Forwards the banner display flag and tag unchanged to the proxy's banner display event.
        /// </summary>
        private void OnBannerAdInDisplayEventHandler(bool inDisplay, string adTag)
        {
            OnBannerAdInDisplayEvent.Invoke(inDisplay, adTag);
        }
        /// <summary>
        /// Forwards a banner click tag to the proxy's click event.
        /// </summary>
        private void OnBannerAdUserClickEventHandler(string adTag)
        {
            OnBannerAdUserClickEvent.Invoke(adTag);
        }


        /// <summary>
        /// Passes the incentivized readiness flag through exactly as received, whether true or
        /// false.
        /// </summary>
        private void OnIncentivizedAdIsReadyEventHandler(bool adIsReady, string adTag)
        {
            OnIncentivizedAdIsReadyEvent.Invoke(adIsReady, adTag);
        }
        /// <summary>
        /// Forwards the incentivized nothing-to-show notice with its tag.
        /// </summary>
        private void OnIncentivizedAdNothing2ShowEventHandler(string adTag)
        {
            OnIncentivizedAdNothing2ShowEvent.Invoke(adTag);
        }
        /// <summary>
        /// Relays the incentivized mute flag so audio listeners on the proxy can act on it.
        /// </summary>
        private void OnIncentivizedAdAudioMuteRequestEventHandler(bool shouldMute, string adTag)
        {
            OnIncentivizedAdAudioMuteRequestEvent.Invoke(shouldMute, adTag);
        }
        /// <summary>
        /// Forwards the incentivized display flag and tag unchanged.
        /// </summary>
        private void OnIncentivizedAdInDisplayEventHandler(bool inDisplay, string adTag)
        {
            OnIncentivizedAdInDisplayEvent.Invoke(inDisplay, adTag);
        }
        /// <summary>
        /// Forwards an incentivized click tag.
        /// </summary>
        private void OnIncentivizedAdUserClickEventHandler(string adTag)
        {
            OnIncentivizedAdUserClickEvent.Invoke(adTag);
        }
        /// <summary>
        /// Relays the reward flag as received, so listeners on this event must check it before
        /// granting anything.
        /// </summary>
        private void OnIncentivizedAdShouldGiveRewardEventHandler(bool giveReward, string adTag)
        {
            OnIncentivizedAdShouldGiveRewardEvent.Invoke(giveReward, adTag);
        }

        /// <summary>
        /// Passes the interstitial readiness flag through unchanged.
        /// </summary>
        private void OnInterstitialAdIsReadyEventHandler(bool adIsReady, string adTag)
        {
            OnInterstitialAdIsReadyEvent.Invoke(adIsReady, adTag);
        }
        /// <summary>
        /// Forwards the interstitial nothing-to-show notice with its tag.
        /// </summary>
        private void OnInterstitialAdNothing2ShowEventHandler(string adTag)
        {
            OnInterstitialAdNothing2ShowEvent.Invoke(adTag);
        }
        /// <summary>
        /// Relays the interstitial mute flag and tag.
        /// </summary>
        private void OnInterstitialAdAudioMuteRequestEventHandler(bool shouldMute, string adTag)
        {
            OnInterstitialAdAudioMuteRequestEvent.Invoke(shouldMute, adTag);
        }
        /// <summary>
        /// Forwards the interstitial display flag and tag unchanged.
        /// </summary>
        private void OnInterstitialAdInDisplayEventHandler(bool inDisplay, string adTag)
        {
            OnInterstitialAdInDisplayEvent.Invoke(inDisplay, adTag);
        }
        /// <summary>
        /// Forwards an interstitial click tag.
        /// </summary>
        private void OnInterstitialAdUserClickEventHandler(string adTag)
        {
            OnInterstitialAdUserClickEvent.Invoke(adTag);
        }

        /// <summary>
        /// Passes the video readiness flag through unchanged.
        /// </summary>
        private void OnVideoAdIsReadyEventHandler(bool adIsReady, string adTag)
        {
            OnVideoAdIsReadyEvent.Invoke(adIsReady, adTag);
        }
        /// <summary>
        /// Forwards the video nothing-to-show notice with its tag.
        /// </summary>
        private void OnVideoAdNothing2ShowEventHandler(string adTag)
        {
            OnVideoAdNothing2ShowEvent.Invoke(adTag);
        }
        /// <summary>
        /// Relays the video mute flag and tag.
        /// </summary>
        private void OnVideoAdAudioMuteRequestEventHandler(bool shouldMute, string adTag)
        {
            OnVideoAdAudioMuteRequestEvent.Invoke(shouldMute, adTag);
        }
        /// <summary>
        /// Forwards the video display flag and tag unchanged.
        /// </summary>
        private void OnVideoAdInDisplayEventHandler(bool inDisplay, string adTag)
        {
            OnVideoAdInDisplayEvent.Invoke(inDisplay, adTag);
        }
        /// <summary>
        /// Forwards a video click tag, the last of the relayed events.
        /// </summary>
        private void OnVideoAdUserClickEventHandler(string adTag)
        {
            OnVideoAdUserClickEvent.Invoke(adTag);
        }
    }
}
