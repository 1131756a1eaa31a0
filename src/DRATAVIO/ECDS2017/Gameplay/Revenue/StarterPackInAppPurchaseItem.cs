/*
 * Defines a time-limited real-money bundle whose contents, offer length and discount come from its
 * inspector fields; on purchase it credits the current user's wallet with the three amounts.
 */
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Core.App;
using GameLibrary.Core.SaveGame.Data;
using GameLibrary.Revenue.IAP.Addons.Data;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Gameplay.Revenue
{
    /// <summary>
    /// Real-money bundle for a limited time: hard and soft currency and blueprints of one car, at
    /// a discount.
    /// </summary>
    [CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/Revenue/Starter Pack")]
    public class StarterPackInAppPurchaseItem : TimeLimitedInAppPurchaseItem
    {
        public int OfferDays;
        public int OfferDiscount;
        public uint HardCurrencyAmount;
        public uint SoftCurrencyAmount;
        public uint BlueprintQuantity;
        public CarType Car4Blueprint;

        public override int DurationInDays => OfferDays;
        public override int Discount => OfferDiscount;
        public override bool PurchaseWithRealMoney => true;
        /// <summary>
        /// Shows the three amounts in field order, e.g. 50, 1000 and 10 give "50 + 1000 + 10".
        /// </summary>
        public override string QuantityDisplay => string.Format("{0} + {1} + {2}", HardCurrencyAmount, SoftCurrencyAmount, BlueprintQuantity);

        public override bool GivePurchaseImpl()
        {
            if (GameApp.IsInstanceValid)
            {
                Wallet l_wallet = GameApp.Instance.UserMgr.GetCurrentUser.Wallet;
                // The non-short-circuit & makes all three credits run even when an earlier one
                // returns false; the result is true only when each returns true.
                return l_wallet.EarnOfCurrency(ECDS2017Wallet.HARD_CURRENCY, HardCurrencyAmount)
                    & l_wallet.EarnOfCurrency(ECDS2017Wallet.SOFT_CURRENCY, SoftCurrencyAmount)
                    & l_wallet.EarnOfCurrency(ECDS2017Wallet.GetBlueprintCurrencyName(Car4Blueprint), BlueprintQuantity);
            }
            // Without a valid app instance nothing is credited.
            return false;
        }
    }
}
