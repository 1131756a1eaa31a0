using UnityEngine;
using GameLibrary.Core.App;
using GameLibrary.Core.Addons;
using GameLibrary.Core.Addons.Utils;
using GameLibrary.Core.Addons.Tools;
using GameLibrary.Revenue.Ads.Heyzap.Addons;

namespace GameLibrary.Revenue.Ads.Heyzap.Addons.Tools
{
    //------------------------------------------------------------------
    public sealed class HeyzapBackendAddonProxy : BackendAddonProxy<HeyzapBackendAddon>
    {
        /// <summary>
        /// Names its backend with the same token used for the per-user data lookup.
        /// </summary>
        protected override string AddonName{ get { return HeyzapBackendAddon.ADDON_TOKEN; } }

         //------------------------------------------------------------------
        protected override void StartImpl()
        {
            // Base start runs before the backend addon field is checked below.
            base.StartImpl();

            if (m_theBackendAddon != null)
            {
            }//end if (m_theBackendAddon != null)

        }//end protected override void StartImpl()

        //------------------------------------------------------------------
        protected override void OnDestroy()
        {
            // The GameApp validity check comes first, because this can run during application
            // shutdown.
            if (GameApp.IsInstanceValid && m_theBackendAddon != null)
            {
            }//end if (GameApp.IsInstanceValid && m_theBackendAddon != null)

            // Base teardown runs after the backend check.
            base.OnDestroy();
        }//end protected override void OnDestroy

    }//end public sealed class HeyzapBackendAddonProxy : BackendAddonProxy<HeyzapBackendAddon>
}//end namespace GameLibrary.Revenue.Ads.Heyzap.Addons.Tools
