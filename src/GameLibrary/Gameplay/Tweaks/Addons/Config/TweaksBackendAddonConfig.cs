using System;
using GameLibrary.Core.Addons;
using GameLibrary.Core.Addons.Config;
using UnityEngine;

namespace GameLibrary.Gameplay.Tweaks.Addons.Config
{
    /// <summary>
    /// Config of the tweaks addon: the JSON file under Resources and the full name of the data
    /// class it is read into.
    /// </summary>
    [CreateAssetMenu(menuName = "Game Library/Addons/Tweaks")]
    public sealed class TweaksBackendAddonConfig : BackendAddonConfig
    {
        public string TweaksFile;
        public string DataClass;

        public override Type GetAddonType { get { return typeof(TweaksBackendAddon); } }

        public override Addon CreateAddon()
        {
            return new TweaksBackendAddon(this);
        }
    }
}
