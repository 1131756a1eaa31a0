/*
 * Pause popup for the action phase. Showing it pauses the game through the time backend addon, can
 * jump straight to the rewards window, and requests an interstitial ad, while hiding it resumes
 * the game. OnShow stores the time addon it looks up in a field because OnHide needs that same
 * instance to resume, so OnShow must run before OnHide. The garage button points a loading
 * configuration at the garage level loader before showing the loading screen.
 */
using DRATAVIO.ECDS2017.UI.Utils;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.App.Utils;
using GameLibrary.Core.UI.Addons;
using GameLibrary.Core.UI.Localization;
using GameLibrary.Core.UI.Windows.Controller;
using GameLibrary.Core.UI.Windows.Database;
using GameLibrary.Core.UI.Windows.ViewController;
using GameLibrary.Core.Utils;
using GameLibrary.OnLine.Time.Addons;
using GameLibrary.Revenue.Ads.Addons;
using GameLibrary.Revenue.Ads.Addons.Interfaces;
using GameLibrary.Revenue.Ads.Heyzap.Addons;
using TMPro;
using UnityEngine;

namespace DRATAVIO.ECDS2017.UI.Windows
{
    /// <summary>
    /// Controller designed to control "B04_ActionPhasePauseWindowView"
    /// </summary>
    public class B04_ActionPhasePauseWindowViewController : PopupWindowViewController
    {
        /// <summary>
        /// Configuration used for preload view.
        /// </summary>
        public A01_PreLoadWindowViewConfiguration LoadingConfiguration;

        /// <summary>
        /// Configuration used for get level loader.
        /// </summary>
        public WaitForNextLevel GarageLevelLoader;

        /// <summary>
        /// Time addon
        /// </summary>
        private TimeManagerBackendAddon m_timeAddon;

        #region Screen Layout Text Components

        /// <summary>
        /// Pause title label.
        /// </summary>
        [Header("Localization")]
        public TMP_Text PauseTitleLabel;

        /// <summary>
        /// Rewards button label.
        /// </summary>
        public TMP_Text RewardButtonLabel;

        /// <summary>
        /// Garage button label.
        /// </summary>
        public TMP_Text GarageButtonLabel;

        /// <summary>
        /// Continue button label.
        /// </summary>
        public TMP_Text ContinueButtonLabel;
        #endregion

        /// <inheritdoc />
        protected override void DoTranslateImpl()
        {
            // Runs the base translation first, so these four keys are written after anything the
            // base sets.
            base.DoTranslateImpl();

            PauseTitleLabel.text = m_translationMgr.GetString("STR_PAUSE_HEADER");
            RewardButtonLabel.text = m_translationMgr.GetString("STR_FREE_ROAM_BUTTON");
            GarageButtonLabel.text = m_translationMgr.GetString("STR_RETURN_TO_GARAGE");
            ContinueButtonLabel.text = m_translationMgr.GetString("STR_BACK");
        }

        /// <inheritdoc />
        protected override void OnShow()
        {
            base.OnShow();

            // Pause game
            GameApp gameApp = GameApp.Instance;
            
            m_timeAddon = gameApp.GetAddon<IBackendAddon>(TimeManagerBackendAddon.ADDON_TOKEN) as TimeManagerBackendAddon;
            m_timeAddon.PauseGame();

            // AutoOpenRewards is read only when a configuration is assigned, and the cast expects
            // a B04 configuration. When the flag is set, the window manager is asked to navigate
            // to B01_Rewards with ExecuteIfReady priority, right after the game has been paused.
            if (Configuration != null)
            {
                B04_ActionPhasePauseWindowViewConfiguration l_configuration 
                    = Configuration as B04_ActionPhasePauseWindowViewConfiguration;
                if (l_configuration.AutoOpenRewards)
                {
                    UIBackendAddon l_addon = gameApp.GetAddon<IBackendAddon>(UIBackendAddon.ADDON_TOKEN) as UIBackendAddon; 
                    l_addon.WindowManager.NavigateTo(WindowId.B01_Rewards, null, NavigationActionPriority.ExecuteIfReady);
                }
            }
            
            HeyzapRevenueAdsAddon l_revenueAdsAddon
                = (HeyzapRevenueAdsAddon) gameApp.GetAddon<IRevenueAdsAddon>(HeyzapBackendAddon.ADDON_TOKEN);
            
            // The interstitial is requested only when an addon is registered under the Heyzap
            // token; a null result skips it.
            if (l_revenueAdsAddon != null)
            {
                l_revenueAdsAddon.ShowInterstitialAd();
            }
        }

        /// <inheritdoc />
        protected override void OnHide()
        {
            // Resume game  
            m_timeAddon.ResumeGame();
            // The game is resumed before the base hide runs, using the addon stored by OnShow.
            base.OnHide();
        }

        /// <summary>
        /// Handles the garage button click by showing the loading screen towards the garage.
        /// </summary>
        public void OnGarageClickEventHandler()
        {
            UIBackendAddon l_addon = GameApp.Instance.GetAddon<IBackendAddon>(UIBackendAddon.ADDON_TOKEN) as UIBackendAddon;
            // The garage loader is written into the loading configuration object before
            // ShowLoading, and the assignment stays on that object afterwards.
            LoadingConfiguration.NextLevelLoader = GarageLevelLoader;
            l_addon.WindowManager.ShowLoading(LoadingConfiguration);
        }
    }
}
