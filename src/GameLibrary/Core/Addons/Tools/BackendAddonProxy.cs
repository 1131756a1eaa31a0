using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using UnityEngine;

namespace GameLibrary.Core.Addons.Tools
{
    /// <summary>
    /// A scene object's link to a backend addon: it finds the addon named AddonName in Start,
    /// then runs StartImpl, and drops it when destroyed.
    /// </summary>
    public abstract class BackendAddonProxy<T> : MonoBehaviour where T : BackendAddon
    {
        protected T m_theBackendAddon;

        protected abstract string AddonName { get; }

        protected virtual void StartImpl()
        {
        }

        protected virtual void OnDestroy()
        {
            m_theBackendAddon = null;
        }

        private void Start()
        {
            if (GameApp.IsInstanceValid)
            {
                m_theBackendAddon = GameApp.Instance.GetAddon<IBackendAddon>(AddonName) as T;
            }
            StartImpl();
        }
    }
}
