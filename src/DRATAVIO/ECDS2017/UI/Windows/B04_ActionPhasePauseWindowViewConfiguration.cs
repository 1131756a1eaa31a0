using GameLibrary.Core.UI.Windows.Database;
using GameLibrary.Core.UI.Windows.ViewController;
using UnityEngine;

namespace DRATAVIO.ECDS2017.UI.Windows
{
    /// <summary>
    /// Configuration used "B04_ActionPhasePauseWindowView"
    /// </summary>
    [CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/UI/Window Configuration/B04 Action Phase Pause")]
    public class B04_ActionPhasePauseWindowViewConfiguration : WindowConfiguration
    {
        /// <summary>
        /// Automatically go to rewards
        /// </summary>
        public bool AutoOpenRewards = false;
    }
}
