using System.Collections;
using GameLibrary.Core.Addons.Config;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;

namespace GameLibrary.Core.Addons
{
    /// <summary>
    /// A part of the app built from its config by GameApp, registered under the config's
    /// AddonName and initialised as a coroutine on the app.
    /// </summary>
    public abstract class Addon
    {
        protected Addon(AddonConfig _config)
        {
            AddonConfig = _config;
        }

        public AddonConfig AddonConfig { get; private set; }

        public bool IsInitialized { get; protected set; }

        /// <summary>
        /// Start-up work. Each addon sets IsInitialized itself; by default it is ready at once.
        /// </summary>
        protected virtual IEnumerator InitializeImpl(GameApp _theApp)
        {
            IsInitialized = true;
            yield break;
        }

        protected virtual void DeinitializeImpl()
        {
        }

        /// <summary>
        /// The backend addon registered under the same name as this addon.
        /// </summary>
        protected IBackendAddon GetBackEndAddon()
        {
            return GameApp.Instance.GetAddon<IBackendAddon>(AddonConfig.AddonName);
        }

        internal IEnumerator Initialize(GameApp _theApp)
        {
            return InitializeImpl(_theApp);
        }

        internal void Deinitialize()
        {
            DeinitializeImpl();
        }
    }
}
