using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Revenue.IAP.Addons.Data;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Gameplay.Revenue
{
    /// <summary>
    /// Real-money hard-currency pack, found by its PackId among the recommended packs.
    /// </summary>
    [CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/Revenue/Hard Currency Pack")]
    public class TweakableHardCurrencyInAppPurchaseItem : CurrencyInAppPurchaseItem
    {
        public PackHardCurrencyType PackId;

        protected override string GetCurrencyToken => ECDS2017Wallet.HARD_CURRENCY;
    }
}
