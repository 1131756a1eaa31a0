/*
 * Asset config for the in-app purchase backend, created from the editor menu. It holds a purchase
 * catalog and events for restore, purchase success, pending and failure, and time-limited product
 * expiry. It also builds the backend addon bound to itself. The events are instantiated in their
 * field initializers, so code can invoke or subscribe to them without a null check.
 */
using GameLibrary.Core.Addons;
using UnityEngine;
using GameLibrary.Core.Addons.Config;
using GameLibrary.Revenue.IAP.Addons.Data;
using UnityEngine.Events;
using UnityEngine.Purchasing;

namespace GameLibrary.Revenue.IAP.Addons.Config
{
    [CreateAssetMenu(menuName = "Game Library/Addons/Revenue/InApp/Backend")]
    public sealed class RevenueInAppBackendAddonConfig : BackendAddonConfig
    {
        /// <summary>
        /// Parameterless event raised for a restore.
        /// </summary>
        [System.Serializable]
        public class InAppRestoreEvent : UnityEvent
        { }

        [System.Serializable]
        public class InAppPurchaseEvent : UnityEvent<InAppPurchaseItem>
        { }

        /// <summary>
        /// Failure event that pairs the item with the Unity Purchasing failure reason.
        /// </summary>
        [System.Serializable]
        public class InAppPurchaseFailEvent : UnityEvent<InAppPurchaseItem, PurchaseFailureReason>
        { }

        /// <summary>
        /// Event carrying the time-limited item whose period ran out.
        /// </summary>
        [System.Serializable]
        public class TimeLimitedProductExpiredEvent : UnityEvent<TimeLimitedInAppPurchaseItem>
        { }


        public InAppRestoreEvent OnInAppRestoreEvent = new InAppRestoreEvent();
        public InAppPurchaseEvent OnInAppPurchaseSuccessEvent = new InAppPurchaseEvent();
        public InAppPurchaseEvent OnInAppPurchasePendingEvent = new InAppPurchaseEvent();
        public InAppPurchaseFailEvent OnInAppPurchaseFailEvent = new InAppPurchaseFailEvent();
        
        public TimeLimitedProductExpiredEvent OnTimeLimitedProductExpiredEvent = new TimeLimitedProductExpiredEvent();

        public InAppPurchaseCatalog InAppPurchaseCatalog;

        override public int Ring
        {
            get { return 3; }
        }

        /// <summary>
        /// Must name the same type that CreateAddon builds.
        /// </summary>
        override public System.Type GetAddonType
        {
            get { return typeof(RevenueInAppBackendAddon); }
        }

        /// <summary>
        /// Each call builds a new addon that holds this config instance.
        /// </summary>
        override public Addon CreateAddon()
        {
            return new RevenueInAppBackendAddon(this);
        }
    }
}
