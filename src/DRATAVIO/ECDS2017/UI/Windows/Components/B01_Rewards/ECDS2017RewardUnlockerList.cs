/*
 * Subclasses the reward unlocker list so that every ECDS2017RewardUnlockerProxy it builds is
 * handed this list's BoxOpenerProxy reference.
 */
using GameLibrary.Core.UI.Windows.Utils;
using GameLibrary.Gameplay.Rewards.Addons.Data;
using GameLibrary.Gameplay.Rewards.UI.Windows.Components;
using UnityEngine;

namespace DRATAVIO.ECDS2017.UI.Windows.Components.B01_Rewards
{
    public class ECDS2017RewardUnlockerList : RewardUnlockerList
    {
        public BoxOpenerProxy RewardOpenerProxy;

        protected override ProxyListItem<RewardUnlocker> GetProxyComponent(GameObject go)
        {
            ECDS2017RewardUnlockerProxy theProxy = go.GetComponent<ECDS2017RewardUnlockerProxy>();
            theProxy.RewardOpenerProxy = RewardOpenerProxy;
            return theProxy;
        }
    }
}
