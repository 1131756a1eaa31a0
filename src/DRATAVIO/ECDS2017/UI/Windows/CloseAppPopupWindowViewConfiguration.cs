/*
 * Configures the quit confirmation dialog. The constructor sets its context, turns on the warning
 * icon and wires the left button to quit the application and the right button to close the dialog
 * popup. DoTranslateImpl fills the title, the message and both button captions from translation
 * keys, with yes on the left and no on the right.
 */
using GameLibrary.Core.UI.Addons;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Windows.Controller;
using GameLibrary.Core.UI.Windows.Database;
using GameLibrary.Core.Utils;
using UnityEngine;

namespace DRATAVIO.ECDS2017.UI.Windows
{
    [CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/UI/Window Configuration/Close App Popup")]
    public class CloseAppPopupWindowViewConfiguration : DialogPopupVariant3WindowViewConfiguration
    {
        /* (non-Javadoc)
         * @see GameLibrary.Core.UI.Windows.ViewController.WindowConfiguration#WindowConfiguration()
         */
        public CloseAppPopupWindowViewConfiguration()
        {
            Context = WindowContext.Dialog_QuitApp;

            ShowWarningIcon = true;

            // These listeners are added in the constructor, so every instance of this
            // configuration carries them from creation.
            OnLeftButtonClickEvent.AddListener(CloseApp);
            OnRightButtonClickEvent.AddListener(Back);
        }

        /* Removes all listeners */
        private void Terminate()
        {
            // Removes exactly the two handlers the constructor added and leaves any other
            // listeners on these events in place.
            OnLeftButtonClickEvent.RemoveListener(CloseApp);
            OnRightButtonClickEvent.RemoveListener(Back);
        }

        /* (non-Javadoc)
         * @see GameLibrary.Core.UI.DialogPopupWindowViewConfiguration#DoTranslateImpl()
         */
        protected override void DoTranslateImpl()
        {
            // The base call runs first, so the four assignments below overwrite any value it sets
            // for these fields.
            base.DoTranslateImpl();
            Title = m_translationMgr.GetString("STR_EXIT_GAME_HEADER");
            Message = m_translationMgr.GetString("STR_EXIT_GAME_BODY");
            NormalLeftButtonText = m_translationMgr.GetString("STR_YES");
            NormalRightButtonText = m_translationMgr.GetString("STR_NO");
        }

        /* Closes the application */
        private void CloseApp()
        {
            // Exit application
            Application.Quit();
        }

        /* Request to go back to previous window */
        private void Back()
        {
            // If there is no valid GameApp or no UI addon, the click does nothing and the popup
            // stays open.
            if (GameApp.IsInstanceValid)
            {
                UIBackendAddon uiAddon = GameApp.Instance.GetAddon<GameLibrary.Core.Addons.Interfaces.IBackendAddon>(UIBackendAddon.ADDON_TOKEN) as UIBackendAddon;
                if (uiAddon != null)
                {
                    uiAddon.WindowManager.ClosePopup(WindowId.DialogPopup, NavigationActionPriority.ExecuteIfReady);
                }
            }
        }
    }
}
