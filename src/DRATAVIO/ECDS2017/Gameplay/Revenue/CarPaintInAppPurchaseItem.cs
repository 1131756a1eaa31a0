using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.SaveGame.Data;
using GameLibrary.Gameplay.Tweaks.Addons;
using GameLibrary.Revenue.IAP.Addons.Data;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Gameplay.Revenue
{
    /// <summary>
    /// A paint for the current car, bought with soft currency at the paint's price in the tweaks.
    /// </summary>
    [CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/Revenue/Car Paint")]
    public class CarPaintInAppPurchaseItem : InAppPurchaseItem
    {
        public CarColorType Color;

        public override uint Price
        {
            get
            {
                TweaksBackendAddon l_tweaks = GameApp.Instance.GetAddon<IBackendAddon>(TweaksBackendAddon.ADDON_TOKEN) as TweaksBackendAddon;
                return (l_tweaks.Data as ECDS2017TweaksData).GetCarPaintCustomization(Color).SoftCurrenctPrice;
            }
        }

        public override string PriceDisplay => Price.ToString();
        public override bool PurchaseWithRealMoney => false;
        public override string QuantityDisplay => "1";

        /// <summary>
        /// Spends the price in "Soft" and, only if that succeeded, gives the paint to the current
        /// car.
        /// </summary>
        public override bool GivePurchaseImpl()
        {
            if (GameApp.IsInstanceValid)
            {
                UserData l_user = GameApp.Instance.UserMgr.GetCurrentUser;
                if (l_user.Wallet.SpendOfCurrency(ECDS2017Wallet.SOFT_CURRENCY, Price))
                {
                    l_user.GetCurrentSlot<ECDS2017Slot>().CurrentCarData.OwnedColors.Add(Color);
                    return true;
                }
            }
            return false;
        }
    }
}
