/*
 * Backend addon for the Heyzap integration that creates and holds a HeyzapManager. Its constructor
 * registers the Heyzap per-user data type. InitializeImpl builds the manager from the configured
 * publisher ID. The ads addon then takes the manager through the HeyzapManager property and calls
 * its Init. Deinitialization only drops the reference and does not terminate the manager.
 */
using UnityEngine;
using System.Collections;

using GameLibrary.Core.App;
using GameLibrary.Core.Addons;
using GameLibrary.Core.Addons.Data;
using GameLibrary.Revenue.Ads.Heyzap.Addons.Config;
using GameLibrary.Revenue.Ads.Heyzap.Addons.Data;
using GameLibrary.Revenue.Ads.Heyzap.Integration;
using GameLibrary.Revenue.Ads.Heyzap.SaveGame.Data;
using GameLibrary.Core.SaveGame.Data;

namespace GameLibrary.Revenue.Ads.Heyzap.Addons
{
    //------------------------------------------------------------------
    public sealed class HeyzapBackendAddon : BackendAddon
    {
        /// <summary>
        /// HeyzapManager.UserIsPayer uses this key to look up the Heyzap user data, and the proxy
        /// uses it as the addon name.
        /// </summary>
        public static string ADDON_TOKEN = "Heyzap";

        public HeyzapBackendAddon (HeyzapBackendAddonConfig _config) : base(_config)
        {
            // Registers the user data type whose UserIsPayer flag HeyzapManager reads to suppress
            // banners and interstitials for paying users.
            PlugableUserData.RegisterAddonUserData(typeof(HeyzapAddonUserData));
        }//end public HeyzapBackendAddon

        public override AddonData CreateAddonData() { return new HeyzapAddonData();}
        //--------------------------------------------------------------
        public HeyzapManager HeyzapManager{get; private set;}


        //--------------------------------------------------------------
        protected override IEnumerator InitializeImpl(GameApp _instance)
        {
            // The constructor only accepts a HeyzapBackendAddonConfig, so the cast matches the
            // stored config.
            HeyzapManager = new HeyzapManager((AddonConfig as HeyzapBackendAddonConfig).PublisherID);

            if (HeyzapManager != null)
            {
                IsInitialized = true;
            }//end if (HeyzapManager != null)
            else
            {
                IsInitialized = false;
            }//end if (HeyzapManager != null)

            // Yields one frame so the method is a valid coroutine iterator.
            yield return null;
        }//end protected override IEnumerator InitializeImpl(GameApp _instance)

        //--------------------------------------------------------------
        protected override void DeinitializeImpl()
        {
            if (HeyzapManager != null)
            {
                // Terminate is not called here; HeyzapRevenueAdsAddon.DeinitializeImpl is what
                // clears the SDK listeners.
                HeyzapManager = null;
            }//end if (HeyzapManager != null)
        }//end protected override void DeinitializeImpl()

    }
}//end namespace GameLibrary.Revenue.Ads.Heyzap.Addons
