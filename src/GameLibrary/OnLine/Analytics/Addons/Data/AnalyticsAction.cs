using System.Collections.Generic;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Gameplay.Rewards;
using GameLibrary.Gameplay.Rewards.Addons;
using GameLibrary.Gameplay.Rewards.Addons.Config;
using GameLibrary.Gameplay.Tweaks;
using GameLibrary.Gameplay.Tweaks.Addons;
using GameLibrary.OnLine.Analytics.Addons.Interfaces;

namespace GameLibrary.OnLine.Analytics.Addons.Data
{
    /// <summary>
    /// An analytics event: Send computes its parameters and hands the event to every analytics
    /// addon of the app.
    /// </summary>
    public abstract class AnalyticsAction
    {
        protected abstract string EventName { get; }

        protected abstract Dictionary<string, object> ComputeParams();

        public void Send()
        {
            if (!GameApp.IsInstanceValid)
            {
                return;
            }
            Dictionary<string, object> l_params = ComputeParams();
            foreach (IAnalyticsAddon l_addon in GameApp.Instance.GetAddons<IAnalyticsAddon>())
            {
                l_addon.SendEvent(EventName, l_params);
            }
        }

        /// <summary>
        /// The tweaks addon's data, or null without a tweaks addon.
        /// </summary>
        protected TweaksData GetTweaksData()
        {
            TweaksBackendAddon l_addon = GameApp.Instance.GetAddon<IBackendAddon>(TweaksBackendAddon.ADDON_TOKEN) as TweaksBackendAddon;
            return l_addon != null ? l_addon.Data : null;
        }

        /// <summary>
        /// The reward addon's spawner, or null without a reward addon.
        /// </summary>
        protected RewardSpawner GetRewardSpawner()
        {
            RewardBackendAddon l_addon = GameApp.Instance.GetAddon<IBackendAddon>(RewardBackendAddon.ADDON_TOKEN) as RewardBackendAddon;
            return l_addon != null ? ((RewardBackendAddonConfig)l_addon.AddonConfig).SpawnManager : null;
        }
    }
}
