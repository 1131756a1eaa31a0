/*
 * Adds two addon configurations to App.AddonConfigs, the analytics one and the time-manager
 * backend one, each created as a new ScriptableObject instance in that order.
 */
using GameLibrary.OnLine.Analytics.Addons.Config;
using GameLibrary.OnLine.Time.Addons.Config;
using UnityEngine;

namespace Example
{
    public static partial class Scene
    {
        /// <summary>
        /// The analytics and time addons.
        /// </summary>
        static partial void BuildAnalytics()
        {
            App.AddonConfigs.Add(ScriptableObject.CreateInstance<AnalyticsAddonConfig>());
            App.AddonConfigs.Add(ScriptableObject.CreateInstance<TimeManagerBackendAddonConfig>());
        }
    }
}
