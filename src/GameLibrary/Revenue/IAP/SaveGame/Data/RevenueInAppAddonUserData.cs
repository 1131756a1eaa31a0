using System;
using System.Collections.Generic;
using GameLibrary.Core.App;
using GameLibrary.Core.SaveGame.Data;
using GameLibrary.Revenue.IAP.Addons.Data;

namespace GameLibrary.Revenue.IAP.SaveGame.Data
{
    /// <summary>
    /// What the in-app addon keeps per user: when each time-limited offer was first seen (UTC), by
    /// product name.
    /// </summary>
    [Serializable]
    public class RevenueInAppAddonUserData : AddonUserData
    {
        public Dictionary<string, DateTime> LimitedTimeOffers = new Dictionary<string, DateTime>();

        /// <summary>
        /// The UTC end of the offer: its first sight, recorded and saved on the first call, plus
        /// its duration.
        /// </summary>
        public DateTime GetLimitedTimeOffer(TimeLimitedInAppPurchaseItem _product)
        {
            DateTime l_firstSight;
            if (!LimitedTimeOffers.TryGetValue(_product.ProductName, out l_firstSight))
            {
                l_firstSight = DateTime.UtcNow;
                LimitedTimeOffers[_product.ProductName] = l_firstSight;
                GameApp.Instance.RequestSaveGame(null);
            }
            return l_firstSight.AddDays(_product.DurationInDays);
        }
    }
}
