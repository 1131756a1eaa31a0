using System.Collections;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.UI.Addons;
using GameLibrary.Core.UI.Windows.Controller;
using GameLibrary.Core.UI.Windows.Database;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GameLibrary.Core.App.Utils
{
    /// <summary>
    /// Loads a level behind the loading window. Once the level is loaded, it hides the loading
    /// window and, unless NextWindow is NONE, opens that window. It must outlive the level load.
    /// </summary>
    public class WaitForNextLevel : MonoBehaviour
    {
        public int LevelIndex;
        public WindowId NextWindow;

        public void LoadNextLevel()
        {
            StartCoroutine(LoadLevel());
        }

        private IEnumerator LoadLevel()
        {
            SceneManager.LoadScene(LevelIndex);
            // The level is built at the end of the frame in which it is asked for.
            yield return null;
            UIBackendAddon l_uiAddon = GameApp.Instance.GetAddon<IBackendAddon>(UIBackendAddon.ADDON_TOKEN) as UIBackendAddon;
            l_uiAddon.WindowManager.HideLoading();
            if (NextWindow != WindowId.NONE)
            {
                l_uiAddon.WindowManager.NavigateTo(NextWindow, null, NavigationActionPriority.ExecuteIfReady);
            }
        }
    }
}
