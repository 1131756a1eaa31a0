/*
 * Base for items bought with real money that credit Quantity units of a currency chosen by the
 * subclass token to the current user's wallet.
 */
using GameLibrary.Core.App;
using GameLibrary.Core.SaveGame.Data;
using GameLibrary.Core.Utils;
using UnityEngine;

namespace GameLibrary.Revenue.IAP.Addons.Data
{
    public abstract class CurrencyInAppPurchaseItem : InAppPurchaseItem
    {
        public uint Quantity;

        public override bool PurchaseWithRealMoney => true;
        public override string QuantityDisplay => Quantity.ToString();

        protected abstract string GetCurrencyToken
        {
            get;
        }

        /// <summary>
        /// Returns false without granting when no GameApp exists, and otherwise returns the
        /// wallet's result, so a Quantity of 500 on the soft subclass asks to credit 500 to "Soft".
        /// </summary>
        public override bool GivePurchaseImpl()
        {
            if (Singleton<GameApp>.IsInstanceValid)
            {
                return Singleton<GameApp>.Instance.UserMgr.GetCurrentUser.Wallet.EarnOfCurrency(GetCurrencyToken, Quantity);
            }
            return false;
        }
    }
}
