/*
 * A Unity asset, created from the editor menu, that holds the Heyzap backend settings: a publisher
 * ID and a demographic flag. CreateAddon builds a HeyzapBackendAddon around this asset, and that
 * addon later reads PublisherID to construct its HeyzapManager.
 */
using System;
using UnityEngine;
using GameLibrary.Core.Addons;
using GameLibrary.Core.Addons.Config;
using GameLibrary.Revenue.Ads.Heyzap.Addons;

namespace GameLibrary.Revenue.Ads.Heyzap.Addons.Config
{
    //----------------------------------------------------------------------

    [CreateAssetMenu(menuName = "Game Library/Addons/Revenue/Heyzap/Backend")]
    public sealed class HeyzapBackendAddonConfig : BackendAddonConfig
    {
        //----------------------------------------------------------------------
        // filters
        public override Type GetAddonType { get { return typeof(HeyzapBackendAddon); } }

        //----------------------------------------------------------------------
        // properties
        public string PublisherID = "0";//Heyzap Account Ads Publisher ID
        public bool UseDemographic = false;
        //----------------------------------------------------------------------
        public override Addon CreateAddon()
        {
            // The addon keeps this asset as its AddonConfig, and HeyzapBackendAddon.InitializeImpl
            // casts it back to this type to read PublisherID.
            return new HeyzapBackendAddon(this);
        }//end public override Addon CreateAddon()
    }//end public sealed class HeyzapBackendAddonConfig : BackendAddonConfig
}//end namespace GameLibrary.Revenue.Ads.Heyzap.Addons.Config
