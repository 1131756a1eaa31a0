using GameLibrary.Core.Addons.Config;
using GameLibrary.Core.Addons.Data;
using GameLibrary.Core.Addons.Interfaces;

namespace GameLibrary.Core.Addons
{
    /// <summary>
    /// An addon that offers a service; it may keep a block of app data in GameApp.AppData.
    /// </summary>
    public abstract class BackendAddon : Addon, IBackendAddon
    {
        protected BackendAddon(BackendAddonConfig _config) : base(_config)
        {
        }

        /// <summary>
        /// Creates this addon's block of app data, or null when it keeps none.
        /// </summary>
        public virtual AddonData CreateAddonData()
        {
            return null;
        }
    }
}
