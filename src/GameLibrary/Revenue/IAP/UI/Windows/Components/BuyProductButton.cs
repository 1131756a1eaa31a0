/*
 * OnClick looks up the in-app addon, subscribes both handlers to its config's success and fail
 * events, then starts the purchase. The handlers ignore results for other items; on a match they
 * unsubscribe before calling the overridable hook, so subclasses react by overriding
 * OnPurchaseSuccess or OnPurchaseFail.
 */
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Revenue.IAP.Addons;
using GameLibrary.Revenue.IAP.Addons.Config;
using GameLibrary.Revenue.IAP.Addons.Data;
using UnityEngine;
using UnityEngine.Purchasing;

namespace GameLibrary.Revenue.IAP.UI.Windows.Components
{
    /// <summary>
    /// A tap buys Product through the in-app addon; the button then hears the result of its own
    /// purchase once.
    /// </summary>
    public class BuyProductButton : MonoBehaviour
    {
        public InAppPurchaseItem Product;

        /// <summary>
        /// Kept so that StopListening removes the handlers from the same config they were added to.
        /// </summary>
        private RevenueInAppBackendAddonConfig m_config;

        public void OnClick()
        {
            RevenueInAppBackendAddon l_addon = GameApp.Instance.GetAddon<IBackendAddon>(RevenueInAppBackendAddon.ADDON_TOKEN) as RevenueInAppBackendAddon;
            m_config = (RevenueInAppBackendAddonConfig)l_addon.AddonConfig;
            // Subscribing before Purchase matters, because a currency purchase or a store answer
            // can raise the event during the Purchase call itself.
            m_config.OnInAppPurchaseSuccessEvent.AddListener(OnInAppPurchaseSuccessEventHandler);
            m_config.OnInAppPurchaseFailEvent.AddListener(OnInAppPurchaseFailEventHandler);
            l_addon.Purchase(Product);
        }

        protected virtual void OnPurchaseSuccess()
        {
        }

        protected virtual void OnPurchaseFail(PurchaseFailureReason _reason)
        {
        }

        private void OnInAppPurchaseSuccessEventHandler(InAppPurchaseItem _item)
        {
            // Results for other products are ignored and keep this button subscribed.
            if (_item == Product)
            {
                StopListening();
                OnPurchaseSuccess();
            }
        }

        private void OnInAppPurchaseFailEventHandler(InAppPurchaseItem _item, PurchaseFailureReason _reason)
        {
            if (_item == Product)
            {
                StopListening();
                OnPurchaseFail(_reason);
            }
        }

        private void StopListening()
        {
            m_config.OnInAppPurchaseSuccessEvent.RemoveListener(OnInAppPurchaseSuccessEventHandler);
            m_config.OnInAppPurchaseFailEvent.RemoveListener(OnInAppPurchaseFailEventHandler);
        }
    }
}
