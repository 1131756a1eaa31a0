using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Addons;
using GameLibrary.Core.UI.Windows.Controller;
using GameLibrary.Core.UI.Windows.Database;
using GameLibrary.Core.UI.Windows.ViewController;
using UnityEngine;

namespace GameLibrary.Core.UI.Input.Model.Navigation
{
    /// <summary>
    /// A button's navigation: tapped, it opens its target window with its configuration, or goes
    /// back when the target is NONE.
    /// </summary>
    public class InputWindowNavigation : MonoBehaviour
    {
        public WindowId Target;
        public WindowConfiguration WindowConfiguration;

        public void Navigate()
        {
            UIBackendAddon l_uiAddon = GameApp.Instance.GetAddon<IBackendAddon>(UIBackendAddon.ADDON_TOKEN) as UIBackendAddon;
            if (Target == WindowId.NONE)
            {
                l_uiAddon.WindowManager.Back(false, NavigationActionPriority.ExecuteIfReady);
            }
            else
            {
                l_uiAddon.WindowManager.NavigateTo(Target, WindowConfiguration, NavigationActionPriority.ExecuteIfReady);
            }
        }
    }
}
