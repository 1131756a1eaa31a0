/*
 * Drives the splash screen's startup sequence. When shown, it subscribes to the app-ready and
 * user-data-ready events and shows the shared loading overlay. The user loader is enabled only
 * after the app reports ready. When user data arrives and a next window is set, it points the
 * loading configuration at the garage level loader, shows the loading window with that
 * configuration and navigates onward. Hiding removes the overlay and both listeners, so neither
 * handler runs after the splash is hidden.
 */
using UnityEngine;
using DRATAVIO.ECDS2017.UI.Windows.Component;
using DRATAVIO.ECDS2017.Gameplay;
using DRATAVIO.ECDS2017.Analytics;
using GameLibrary.Core.Utils;
using GameLibrary.Core.UI.Windows.Controller;
using GameLibrary.Core.UI.Windows.Database;
using GameLibrary.Core.App;
using GameLibrary.Core.App.Utils;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.UI.Windows.ViewController;
using GameLibrary.Core.UI.Addons;

namespace DRATAVIO.ECDS2017.UI.Windows {
    public class A00_SplashWindowViewController : NavigationWindowViewController {

        public WindowId NextWindow;
        public UserLoader userLoader;
        public A01_PreLoadWindowViewConfiguration LoadGarageConfiguration;
        public WaitForNextLevel GarageLevelLoader;

        private WindowManager m_windowMgr;


        /// <summary>
        /// Looks up each loading-screen string, including tips 1 to 8, and discards the results;
        /// nothing here assigns them to a label.
        /// </summary>
        protected override void DoTranslateImpl() {
            base.DoTranslateImpl();
            m_translationMgr.GetString("STR_BETA_HEADER");
            m_translationMgr.GetString("STR_BETA_BODY");
            m_translationMgr.GetString("STR_LOADING");
            m_translationMgr.GetString("STR_LOADING_LEGAL");
            m_translationMgr.GetString("STR_TAP_TO_CONTINUE");
            m_translationMgr.GetString("STR_LOADING_TIP_1");
            m_translationMgr.GetString("STR_LOADING_TIP_2");
            m_translationMgr.GetString("STR_LOADING_TIP_3");
            m_translationMgr.GetString("STR_LOADING_TIP_4");
            m_translationMgr.GetString("STR_LOADING_TIP_5");
            m_translationMgr.GetString("STR_LOADING_TIP_6");
            m_translationMgr.GetString("STR_LOADING_TIP_7");
            m_translationMgr.GetString("STR_LOADING_TIP_8");
        }

        protected override void OnPreShow(bool _forward) {
            base.OnPreShow(_forward);

            // Without a live GameApp nothing is subscribed and m_windowMgr stays null, so OnHide
            // also skips its HideLoading call.
            if(Singleton<GameApp>.IsInstanceValid) {
                GameApp app = Singleton<GameApp>.Instance;
                app.OnAppReadyEvent.AddListener(this.OnAppReadyEventHandler);
                userLoader.OnUserDataReadyEvent.AddListener(this.OnUserLoaderReadyEventHandler);

                var bkAddon = app.GetAddon<IBackendAddon>(UIBackendAddon.ADDON_TOKEN) as UIBackendAddon;
                if(bkAddon != null) {
                    m_windowMgr = bkAddon.WindowManager;
                    // A null configuration shows the loading overlay with no specific setup while
                    // the app and user data load.
                    m_windowMgr.ShowLoading(null);
                }
            }
        }

        protected override void OnHide() {
            if(m_windowMgr != null) {
                m_windowMgr.HideLoading();
            }
            if(Singleton<GameApp>.IsInstanceValid) {
                userLoader.OnUserDataReadyEvent.RemoveListener(this.OnUserLoaderReadyEventHandler);
                Singleton<GameApp>.Instance.OnAppReadyEvent.RemoveListener(this.OnAppReadyEventHandler);
            }
            base.OnHide();
        }

        private void OnAppReadyEventHandler() {
            // Enabling the loader component is the only trigger this class gives it; its ready
            // event then reaches OnUserLoaderReadyEventHandler.
            userLoader.enabled = true;    
        }

        private void OnUserLoaderReadyEventHandler() {

            // With WindowId.NONE the splash stays in place and no navigation happens.
            if(NextWindow != WindowId.NONE) {
                UIBackendAddon bkAddon = Singleton<GameApp>.Instance.GetAddon<IBackendAddon>(UIBackendAddon.ADDON_TOKEN) as UIBackendAddon;

                // set the next window configuration after the loading screen
                LoadGarageConfiguration.NextLevelLoader = GarageLevelLoader;
                // The loading window is shown with the configuration just updated, before
                // navigating, so it already carries the garage level loader.
                bkAddon.WindowManager.ShowLoading(LoadGarageConfiguration);
                bkAddon.WindowManager.NavigateTo(NextWindow, null, NavigationActionPriority.ExecuteIfReady);
            }
        }
    }
}
