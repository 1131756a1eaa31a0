using UnityEngine;

namespace GameLibrary.Revenue.IAP.Addons.Data
{
    /// <summary>
    /// A product of the store or of the in-game shop. GivePurchase hands the goods to the current
    /// user through GivePurchaseImpl.
    /// </summary>
    public abstract class InAppPurchaseItem : ScriptableObject
    {
        /// <summary>
        /// The product identifier in the store and in analytics.
        /// </summary>
        public string ProductName;

        /// <summary>
        /// The UI shown for the product in shops and purchase popups.
        /// </summary>
        public GameObject PrefabUI;

        /// <summary>
        /// The store price in whole units of the store's currency, and its text as shown.
        /// </summary>
        public uint StorePrice;
        public string StorePriceDisplay = string.Empty;

        public virtual uint Price
        {
            get
            {
                return StorePrice;
            }
        }

        public virtual string PriceDisplay
        {
            get
            {
                return StorePriceDisplay;
            }
        }

        public abstract bool PurchaseWithRealMoney { get; }

        public abstract string QuantityDisplay { get; }

        public abstract bool GivePurchaseImpl();

        public bool GivePurchase()
        {
            return GivePurchaseImpl();
        }
    }
}
