/*
 * Sealed asset item bought with real money that displays "No Ads" as its quantity, and whose grant
 * step adds nothing to the wallet and returns false.
 */
using UnityEngine;

namespace GameLibrary.Revenue.IAP.Addons.Data
{
    [CreateAssetMenu(menuName = "Game Library/Revenue/InApp/Purchases/Remove Ads")]
    public sealed class RemoveAdsInAppPurchaseItem : InAppPurchaseItem
    {
        public override bool PurchaseWithRealMoney => true;
        public override string QuantityDisplay => "No Ads";

        public override bool GivePurchaseImpl()
        {
            return false;
        }
    }
}
