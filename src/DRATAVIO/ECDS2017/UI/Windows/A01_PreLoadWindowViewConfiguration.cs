/*
 * Per-showing settings for the preload window: whether to load substances for the level, and which
 * level loader runs afterward.
 */
using UnityEngine;
using UnityEngine.Assertions;
using GameLibrary.Core.UI.Windows.ViewController;
using GameLibrary.Core.App.Utils;

namespace DRATAVIO.ECDS2017.UI.Windows {
    [CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/UI/Window Configuration/A01_Loading")]
    public class A01_PreLoadWindowViewConfiguration : WindowConfiguration {

        public bool LoadSubstances4Level;
        public WaitForNextLevel NextLevelLoader;        
    }
}
