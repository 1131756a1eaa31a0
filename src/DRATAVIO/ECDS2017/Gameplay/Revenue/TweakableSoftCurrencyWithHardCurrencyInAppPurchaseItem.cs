using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Revenue.IAP.Addons.Data;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Gameplay.Revenue
{
    /// <summary>
    /// Soft-currency pack bought with hard currency, found by its PackId among the recommended
    /// packs.
    /// </summary>
    [CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/Revenue/Soft Currency Pack")]
    public class TweakableSoftCurrencyWithHardCurrencyInAppPurchaseItem : CurrencyWithHardCurrencyInAppPurchaseItem
    {
        public PackSoftCurrencyType PackId;

        protected override string GetCurrencyToken => ECDS2017Wallet.SOFT_CURRENCY;
    }
}
