using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GameLibrary.Core.Addons;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.SaveGame.Data;
using GameLibrary.OnLine.Time.Addons;
using GameLibrary.Revenue.Ads.Heyzap.Addons;
using GameLibrary.Revenue.Ads.Heyzap.SaveGame.Data;
using GameLibrary.Revenue.IAP.Addons.Config;
using GameLibrary.Revenue.IAP.Addons.Data;
using GameLibrary.Revenue.IAP.SaveGame.Data;
using UnityEngine;
using UnityEngine.Purchasing;

namespace GameLibrary.Revenue.IAP.Addons
{
    /// <summary>
    /// In-app purchases: real-money products are bought through the store, the others with the
    /// user's currencies; results and the expiry of time-limited offers (by the time addon's Now)
    /// are raised on the config's events.
    /// </summary>
    public sealed class RevenueInAppBackendAddon : BackendAddon
    {
        public static string ADDON_TOKEN = "RevenueInApp";

        private readonly List<TimeLimitedInAppPurchaseItem> m_expiredOffers = new List<TimeLimitedInAppPurchaseItem>();

        public RevenueInAppBackendAddon(RevenueInAppBackendAddonConfig _config) : base(_config)
        {
            PlugableUserData.RegisterAddonUserData(typeof(RevenueInAppAddonUserData));
        }

        private RevenueInAppBackendAddonConfig Config
        {
            get { return (RevenueInAppBackendAddonConfig)AddonConfig; }
        }

        /// <summary>
        /// Buys the item: one bought with currencies is given at once (it fails when the wallet
        /// refuses), a real-money one is given once the store is paid, and the user becomes a payer.
        /// </summary>
        public void Purchase(InAppPurchaseItem _item)
        {
            if (!_item.PurchaseWithRealMoney)
            {
                if (_item.GivePurchase())
                {
                    OnPurchaseSucceeded(_item);
                }
                else
                {
                    Config.OnInAppPurchaseFailEvent.Invoke(_item, PurchaseFailureReason.PaymentDeclined);
                }
                return;
            }
            Store.Purchase(_item.ProductName, () =>
            {
                _item.GivePurchase();
                HeyzapAddonUserData l_adsData = GameApp.Instance.UserMgr.GetCurrentUser.GetAddonData(HeyzapBackendAddon.ADDON_TOKEN) as HeyzapAddonUserData;
                if (l_adsData != null)
                {
                    l_adsData.UserIsPayer.StoredValue = true;
                }
                OnPurchaseSucceeded(_item);
            }, _reason => Config.OnInAppPurchaseFailEvent.Invoke(_item, _reason));
        }

        protected override IEnumerator InitializeImpl(GameApp _theApp)
        {
            IsInitialized = true;
            _theApp.StartCoroutine(CheckTimeLimitedOffers(_theApp));
            yield break;
        }

        private void OnPurchaseSucceeded(InAppPurchaseItem _item)
        {
            GameApp.Instance.RequestSaveGame(null);
            Config.OnInAppPurchaseSuccessEvent.Invoke(_item);
        }

        /// <summary>
        /// Once a second, raises the expiry of each time-limited offer of the catalog whose end has
        /// passed, once per run.
        /// </summary>
        private IEnumerator CheckTimeLimitedOffers(GameApp _theApp)
        {
            TimeManagerBackendAddon l_time = _theApp.GetAddon<IBackendAddon>(TimeManagerBackendAddon.ADDON_TOKEN) as TimeManagerBackendAddon;
            for (;;)
            {
                UserData l_user = _theApp.UserMgr.GetCurrentUser;
                if (l_user != null)
                {
                    RevenueInAppAddonUserData l_data = (RevenueInAppAddonUserData)l_user.GetAddonData(ADDON_TOKEN);
                    foreach (TimeLimitedInAppPurchaseItem l_offer in Config.InAppPurchaseCatalog.Products.OfType<TimeLimitedInAppPurchaseItem>())
                    {
                        if (!m_expiredOffers.Contains(l_offer) && l_data.GetLimitedTimeOffer(l_offer) <= l_time.Now)
                        {
                            m_expiredOffers.Add(l_offer);
                            Config.OnTimeLimitedProductExpiredEvent.Invoke(l_offer);
                        }
                    }
                }
                yield return new WaitForSecondsRealtime(1f);
            }
        }
    }
}
