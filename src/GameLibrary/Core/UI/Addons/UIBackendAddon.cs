/*
 * Builds the UI at app start: reads the saved language, creates a translation manager and a window
 * manager that uses it, registers each configured window and opens the first one. Other code
 * reaches both managers through ADDON_TOKEN.
 */
using System.Collections;
using GameLibrary.Core.Addons;
using GameLibrary.Core.Addons.Data;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Addons.Config;
using GameLibrary.Core.UI.Localization;
using GameLibrary.Core.UI.Windows.Controller;

namespace GameLibrary.Core.UI.Addons
{
    /// <summary>
    /// The UI: loads the saved language, registers the windows with the window manager and shows
    /// the first one.
    /// </summary>
    public sealed class UIBackendAddon : BackendAddon
    {
        public static string ADDON_TOKEN = "UI";

        public UIBackendAddon(UIBackendAddonConfig _config) : base(_config)
        {
        }

        public WindowManager WindowManager { get; private set; }

        public TranslationManager TranslationMgr { get; private set; }

        public override AddonData CreateAddonData()
        {
            return new UIAddonData();
        }

        protected override IEnumerator InitializeImpl(GameApp _theApp)
        {
            UIBackendAddonConfig l_config = (UIBackendAddonConfig)AddonConfig;
            TranslationMgr = new TranslationManager();
            // The app's saved UI data is cast to UIAddonData, and the language is loaded before
            // the window manager exists, since that manager translates configurations with it.
            TranslationMgr.LoadLocale(((UIAddonData)_theApp.AppData.GetAddonData(ADDON_TOKEN)).Locale);
            WindowManager = new WindowManager(TranslationMgr);
            foreach (UIBackendAddonConfig.WindowEntry l_entry in l_config.Windows)
            {
                WindowManager.RegisterWindow(l_entry.Id, l_entry.View);
            }
            IsInitialized = true;
            // Every window is registered before this call because DoNavigateTo logs an error and
            // shows nothing for an unknown id.
            WindowManager.NavigateTo(l_config.FirstWindow, null, NavigationActionPriority.ExecuteIfReady);
            yield break;
        }
    }
}
