/*
 * Base for items priced in hard currency that, when granted, take HardCurrencyPrice from the
 * "Hard" wallet balance and then add Quantity of the subclass currency token.
 */
using GameLibrary.Core.App;
using GameLibrary.Core.SaveGame.Data;
using GameLibrary.Core.Utils;

namespace GameLibrary.Revenue.IAP.Addons.Data
{
    public abstract class CurrencyWithHardCurrencyInAppPurchaseItem : InAppPurchaseItem
    {
        public uint HardCurrencyPrice;
        public uint Quantity;

        /// <summary>
        /// Price and its display both come from HardCurrencyPrice, so this item reports a
        /// hard-currency cost instead of a store price.
        /// </summary>
        public override uint Price => HardCurrencyPrice;
        public override string PriceDisplay => HardCurrencyPrice.ToString();
        public override bool PurchaseWithRealMoney => false;
        public override string QuantityDisplay => Quantity.ToString();

        protected abstract string GetCurrencyToken
        {
            get;
        }

        public override bool GivePurchaseImpl()
        {
            if (Singleton<GameApp>.IsInstanceValid)
            {
                var wallet = Singleton<GameApp>.Instance.UserMgr.GetCurrentUser.Wallet;
                // Earning only runs after the spend succeeds. With a price of 10 and a Quantity of
                // 1000, 10 "Hard" is spent and then 1000 of the token is credited, but a failed
                // spend returns false and credits nothing.
                if (wallet.SpendOfCurrency("Hard", HardCurrencyPrice))
                {
                    return wallet.EarnOfCurrency(GetCurrencyToken, Quantity);
                }
            }
            return false;
        }
    }
}
