/*
 * Sealed asset item that credits its Quantity to the "Hard" currency for real money.
 */
using UnityEngine;

namespace GameLibrary.Revenue.IAP.Addons.Data
{
    [CreateAssetMenu(menuName = "Game Library/Revenue/InApp/Purchases/Hard Currency")]
    public sealed class HardCurrencyInAppPurchaseItem : CurrencyInAppPurchaseItem
    {
        protected override string GetCurrencyToken => "Hard";
    }
}
