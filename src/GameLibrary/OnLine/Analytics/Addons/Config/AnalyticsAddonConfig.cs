/*
 * Editor asset that builds an AnalyticsAddon, passing itself as the addon's config.
 */
using System;
using GameLibrary.Core.Addons;
using GameLibrary.Core.Addons.Config;
using UnityEngine;

namespace GameLibrary.OnLine.Analytics.Addons.Config
{
    [CreateAssetMenu(menuName = "Game Library/Addons/OnLine/Analytics")]
    public sealed class AnalyticsAddonConfig : AddonConfig
    {
        public override Type GetAddonType { get { return typeof(AnalyticsAddon); } }

        public override Addon CreateAddon()
        {
            return new AnalyticsAddon(this);
        }
    }
}
