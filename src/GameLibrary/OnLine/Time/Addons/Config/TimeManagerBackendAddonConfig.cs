/*
 * Editor asset that builds a TimeManagerBackendAddon, passing itself as config. GetAddonType
 * reports the type CreateAddon returns.
 */
using System;
using GameLibrary.Core.Addons;
using GameLibrary.Core.Addons.Config;
using UnityEngine;

namespace GameLibrary.OnLine.Time.Addons.Config
{
    [CreateAssetMenu(menuName = "Game Library/Addons/OnLine/Time Manager")]
    public sealed class TimeManagerBackendAddonConfig : BackendAddonConfig
    {
        public override Type GetAddonType { get { return typeof(TimeManagerBackendAddon); } }

        public override Addon CreateAddon()
        {
            return new TimeManagerBackendAddon(this);
        }
    }
}
