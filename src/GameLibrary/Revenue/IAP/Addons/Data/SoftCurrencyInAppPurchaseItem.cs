/*
 * Sealed asset item that credits its Quantity to the "Soft" currency for real money.
 */
using UnityEngine;

namespace GameLibrary.Revenue.IAP.Addons.Data
{
    [CreateAssetMenu(menuName = "Game Library/Revenue/InApp/Purchases/Soft Currency")]
    public sealed class SoftCurrencyInAppPurchaseItem : CurrencyInAppPurchaseItem
    {
        protected override string GetCurrencyToken => "Soft";
    }
}
