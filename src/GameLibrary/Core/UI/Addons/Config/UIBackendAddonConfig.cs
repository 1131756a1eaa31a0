using System;
using System.Collections.Generic;
using GameLibrary.Core.Addons;
using GameLibrary.Core.Addons.Config;
using GameLibrary.Core.UI.Windows.Database;
using GameLibrary.Core.UI.Windows.ViewController;
using UnityEngine;

namespace GameLibrary.Core.UI.Addons.Config
{
    /// <summary>
    /// The UI addon's config: the windows of the app by id, and the one shown first.
    /// </summary>
    [CreateAssetMenu(menuName = "Game Library/Addons/UI")]
    public sealed class UIBackendAddonConfig : BackendAddonConfig
    {
        [Serializable]
        public class WindowEntry
        {
            public WindowId Id;
            public WindowViewController View;
        }

        public List<WindowEntry> Windows = new List<WindowEntry>();

        public WindowId FirstWindow;

        public override Type GetAddonType { get { return typeof(UIBackendAddon); } }

        public override Addon CreateAddon()
        {
            return new UIBackendAddon(this);
        }
    }
}
