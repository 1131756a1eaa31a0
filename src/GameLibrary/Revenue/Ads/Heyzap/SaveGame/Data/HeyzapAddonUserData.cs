using System;
using GameLibrary.Core.Data.Property;
using GameLibrary.Core.SaveGame.Data;

namespace GameLibrary.Revenue.Ads.Heyzap.SaveGame.Data
{
    /// <summary>
    /// What the ad addon keeps per user: whether the user has paid, which stops banners and
    /// interstitials.
    /// </summary>
    [Serializable]
    public class HeyzapAddonUserData : AddonUserData
    {
        public StoredProperty<bool> UserIsPayer = new StoredProperty<bool>();
    }
}
