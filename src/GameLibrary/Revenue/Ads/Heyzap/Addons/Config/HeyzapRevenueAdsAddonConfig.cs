using System;
using UnityEngine;
using GameLibrary.Core.Addons;
using GameLibrary.Revenue.Ads.Addons.Config;
using GameLibrary.Revenue.Ads.Heyzap.Addons;


namespace GameLibrary.Revenue.Ads.Heyzap.Addons.Config
{
    //----------------------------------------------------------------------

    [CreateAssetMenu(menuName = "Game Library/Addons/Revenue/Heyzap/Ads")]
    public sealed class HeyzapRevenueAdsAddonConfig : RevenueAdsAddonConfig
    {
        //----------------------------------------------------------------------
        // filters
        public override Type GetAddonType { get { return typeof(HeyzapRevenueAdsAddon); } }

        //----------------------------------------------------------------------
        // by CreateAssetMenuAttribute this class can be created as configuration
        // object for usage

        //----------------------------------------------------------------------
        public override Addon CreateAddon()
        {
            // Each call builds a new ads addon around this asset. HeyzapManager raises every ad
            // event through this config's events, so listeners subscribe on the asset rather than
            // on the addon.
            return new HeyzapRevenueAdsAddon(this);
        }//end public override Addon CreateAddon()
    }//end public sealed class HeyzapRevenueAdsAddonConfig : RevenueAdsAddonConfig
}//end namespace GameLibrary.Revenue.Ads.Heyzap.Addons.Config
