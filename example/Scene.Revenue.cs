/*
 * Sets up in-app purchases and ads for the code-built scene. Pack templates are assembled under an
 * inactive Prefabs root and registered in the shared Catalog, and the shop shows copies of those
 * templates. The same Catalog then goes to the bundle, not-enough-currency and purchase result
 * windows and to the in-app addon config. The code reads Shop, which BuildWindows sets, and looks
 * up the garage window in UIConfig.Windows, so Build must call BuildWindows and BuildGarage before
 * BuildRevenue, as it does. The ad proxies sit on an object that stays inactive until the app
 * reports it is ready.
 */
using System.Linq;
using DRATAVIO.ECDS2017.Analytics;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Revenue;
using DRATAVIO.ECDS2017.UI.Components;
using DRATAVIO.ECDS2017.UI.Windows;
using DRATAVIO.ECDS2017.UI.Windows.Components;
using GameLibrary.Core.UI.Windows.Database;
using GameLibrary.Revenue.Ads.Addons.Tools;
using GameLibrary.Revenue.Ads.Heyzap.Addons.Config;
using GameLibrary.Revenue.Ads.Heyzap.Addons.Tools;
using GameLibrary.Revenue.IAP.Addons.Config;
using GameLibrary.Revenue.IAP.Addons.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scene
    {
        /// <summary>
        /// Every holder shares this one object, so products that AddPack appends after a holder
        /// receives it still show up there.
        /// </summary>
        public static InAppPurchaseCatalog Catalog;
        public static RevenueInAppBackendAddonConfig InAppConfig;
        public static HeyzapRevenueAdsAddonConfig AdsConfig;
        public static StarterPackInAppPurchaseItem StarterPack;
        public static GameObject Revenue;
        public static GameObject Prefabs;

        /// <summary>
        /// The in-app purchase addon with its catalog (gold packs, coin packs bought with gold, the
        /// starter pack) and the packs' prefabs; the shop's packs and video buttons; the bundle,
        /// not-enough-currency and purchase popups; the starter-pack entry point; the ad addons
        /// and the object holding the ad proxies, woken once the app is ready.
        /// </summary>
        static partial void BuildRevenue()
        {
            // The root stays inactive so that no pack template built under it runs.
            // DontDestroyOnLoad keeps it across scene loads because it is a root object.
            Prefabs = new GameObject("Prefabs");
            Prefabs.SetActive(false);
            Object.DontDestroyOnLoad(Prefabs);
            Catalog = Asset<InAppPurchaseCatalog>("Catalog");
            // The loop reads all four arrays at the same index. For i = 1, the gold pack gives 550
            // gold for a store price of 5, shown as "$5", and the coin pack gives 5500 coins for
            // 50 gold.
            uint[] l_gold = { 100, 550, 1200 };
            uint[] l_prices = { 1, 5, 10 };
            uint[] l_coins = { 1000, 5500, 12000 };
            uint[] l_goldPrices = { 10, 50, 100 };
            for (int i = 0; i < 3; i++)
            {
                TweakableHardCurrencyInAppPurchaseItem l_goldPack = Asset<TweakableHardCurrencyInAppPurchaseItem>("GoldPack" + i);
                // Pack ids start at 1, so i = 0 maps to enum value 1. The product name is the
                // prefix followed by that enum value's name.
                l_goldPack.ProductName = "gold_pack_" + (PackHardCurrencyType)(i + 1);
                l_goldPack.PackId = (PackHardCurrencyType)(i + 1);
                l_goldPack.Quantity = l_gold[i];
                l_goldPack.StorePrice = l_prices[i];
                l_goldPack.StorePriceDisplay = "$" + l_prices[i];
                AddPack(l_goldPack, "shop");
                // PrefabUI exists only after AddPack has run. The template is active itself and
                // inactive only through its Prefabs parent, so the copy is active under its new
                // parent.
                Object.Instantiate(l_goldPack.PrefabUI, Shop.GoldParentGO.transform);

                TweakableSoftCurrencyWithHardCurrencyInAppPurchaseItem l_coinPack = Asset<TweakableSoftCurrencyWithHardCurrencyInAppPurchaseItem>("CoinPack" + i);
                l_coinPack.ProductName = "coin_pack_" + (PackSoftCurrencyType)(i + 1);
                l_coinPack.PackId = (PackSoftCurrencyType)(i + 1);
                l_coinPack.Quantity = l_coins[i];
                l_coinPack.HardCurrencyPrice = l_goldPrices[i];
                // AddPack returns the pack's buy button, and the conversion analytics component
                // goes on that button's object.
                AddPack(l_coinPack, "shop").gameObject.AddComponent<ConvertHard2SoftFireAnalytics>();
                Object.Instantiate(l_coinPack.PrefabUI, Shop.SoftParentGO.transform);
            }
            // The starter pack also goes through AddPack, so it gets a template and a catalog
            // entry. No copy of it is placed in the shop; the bundle window and the garage entry
            // point use it instead.
            StarterPack = Asset<StarterPackInAppPurchaseItem>("StarterPack");
            StarterPack.ProductName = "starter_pack";
            StarterPack.StorePrice = 5;
            StarterPack.StorePriceDisplay = "$5";
            StarterPack.OfferDays = 3;
            StarterPack.OfferDiscount = 50;
            StarterPack.HardCurrencyAmount = 50;
            StarterPack.SoftCurrencyAmount = 5000;
            StarterPack.BlueprintQuantity = 10;
            StarterPack.Car4Blueprint = CarType.LIGHT_ROADSTER;
            AddPack(StarterPack, "shop");
            // Each existing label object gets a Button whose only listener is the watch-video
            // analytics for that location.
            AddVideoButton(Shop.GoldVideoButtonLabel.gameObject, "shop_hc");
            AddVideoButton(Shop.SoftVideoButtonLabel.gameObject, "shop_sc");

            // First throws if no garage window has been registered yet.
            GameObject l_garage = UIConfig.Windows.First(_w => _w.Id == WindowId.C02_Garage).View.gameObject;
            // Both configurations open the same shop window. Only the gold one sets ShowHard; the
            // coin one keeps its default.
            CurrencyPopupWindowConfiguration l_goldShop = Asset<CurrencyPopupWindowConfiguration>("GoldShop");
            l_goldShop.ShowHard = true;
            CurrencyPopupWindowConfiguration l_coinShop = Asset<CurrencyPopupWindowConfiguration>("CoinShop");
            AddNavigationButton(l_garage, "GoldShopButton", WindowId.B09_CurrencyShop, l_goldShop);
            AddNavigationButton(l_garage, "CoinShopButton", WindowId.B09_CurrencyShop, l_coinShop);
            EntryPointStarterPack l_entryPoint = AddChild(l_garage, "StarterPackEntryPoint").AddComponent<EntryPointStarterPack>();
            l_entryPoint.Product = StarterPack;
            B11_BundleWindowViewConfiguration l_fromGarage = Asset<B11_BundleWindowViewConfiguration>("BundleFromGarage");
            l_fromGarage.AccessPoint = "garage";
            // AddNavigationButton returns the navigation component. The Button it added sits on
            // the same object and becomes the claim button.
            l_entryPoint.ClaimButton = AddNavigationButton(l_entryPoint.gameObject, "ClaimButton", WindowId.B11_Bundle, l_fromGarage).GetComponent<Button>();
            // Fill skips fields that already hold an object, so Product and ClaimButton have to be
            // set before this call to keep them.
            Fill(l_entryPoint);

            B11_BundleWindowViewController l_bundle = AddWindow<B11_BundleWindowViewController>(WindowId.B11_Bundle);
            l_bundle.BuyButton = AddBuyButton(l_bundle.gameObject, StarterPack, "bundle");
            l_bundle.AvailableCars = Cars;
            l_bundle.AvailableCarClasses = CarClasses;
            l_bundle.Product = StarterPack;
            AddNavigationButton(l_bundle.gameObject, "CloseButton", WindowId.NONE);

            B14_NotEnoughCurrencyWindowViewController l_notEnough = AddWindow<B14_NotEnoughCurrencyWindowViewController>(WindowId.B14_NotEnoughCurrency);
            l_notEnough.Catalog = Catalog;
            l_notEnough.GoStoreButton = AddNavigationButton(l_notEnough.gameObject, "GoStoreButton", WindowId.B09_CurrencyShop, l_coinShop);
            AddNavigationButton(l_notEnough.gameObject, "CloseButton", WindowId.NONE);
            B16_PurchaseSuccessWindowViewController l_success = AddWindow<B16_PurchaseSuccessWindowViewController>(WindowId.B16_PurchaseSuccess);
            l_success.Catalog = Catalog;
            AddNavigationButton(l_success.gameObject, "CloseButton", WindowId.NONE);
            B17_PurchaseFailWindowViewController l_fail = AddWindow<B17_PurchaseFailWindowViewController>(WindowId.B17_PurchaseFail);
            l_fail.Catalog = Catalog;
            AddNavigationButton(l_fail.gameObject, "OkButton", WindowId.NONE);

            // The catalog is attached here, after every pack has been added to it. The configs are
            // appended in this order, after those added by earlier Build steps.
            InAppConfig = Asset<RevenueInAppBackendAddonConfig>("RevenueInApp");
            InAppConfig.InAppPurchaseCatalog = Catalog;
            AdsConfig = Asset<HeyzapRevenueAdsAddonConfig>("HeyzapAds");
            App.AddonConfigs.Add(InAppConfig);
            App.AddonConfigs.Add(Asset<HeyzapBackendAddonConfig>("HeyzapBackend"));
            App.AddonConfigs.Add(AdsConfig);

            // Components on an inactive object get no Awake or OnEnable, so both proxies start
            // only when OnAppReadyEvent activates the object. The listener reads the static field
            // when the event fires.
            Revenue = new GameObject("Revenue");
            Revenue.SetActive(false);
            Object.DontDestroyOnLoad(Revenue);
            Revenue.AddComponent<RevenueAdsAddonProxy>();
            Revenue.AddComponent<HeyzapBackendAddonProxy>();
            App.OnAppReadyEvent.AddListener(() => Revenue.SetActive(true));
        }

        /// <summary>
        /// The product's prefab: the pack with its quantity and its buy button.
        /// </summary>
        private static ECDS2017BuyProductButton AddPack(InAppPurchaseItem _product, string _attribution)
        {
            // The template is named after the product asset, for example "GoldPack0".
            GameObject l_pack = AddChild(Prefabs, _product.name);
            PurchasePackItem l_item = l_pack.AddComponent<PurchasePackItem>();
            Fill(l_item);
            l_item.PurchaseButton = AddBuyButton(l_pack, _product, _attribution);
            _product.PrefabUI = l_pack;
            // Catalog must already exist. No duplicate check is made, so adding the same product
            // twice lists it twice.
            Catalog.Products.Add(_product);
            return (ECDS2017BuyProductButton)l_item.PurchaseButton;
        }

        /// <summary>
        /// A buy button with its price label; a real-money one also reports the purchase start.
        /// </summary>
        private static ECDS2017BuyProductButton AddBuyButton(GameObject _parent, InAppPurchaseItem _product, string _attribution)
        {
            GameObject l_object = AddChild(_parent, "BuyButton");
            Button l_button = l_object.AddComponent<Button>();
            ECDS2017BuyProductButton l_buy = l_object.AddComponent<ECDS2017BuyProductButton>();
            l_buy.Product = _product;
            Fill(l_buy);
            // Listeners fire in the order they are added, so for real-money products the started
            // analytics runs before the buy component's OnClick.
            if (_product.PurchaseWithRealMoney)
            {
                RevenueStartedFireAnalytics l_started = l_object.AddComponent<RevenueStartedFireAnalytics>();
                l_started.Attribution = _attribution;
                l_button.onClick.AddListener(l_started.OnClick);
            }
            l_button.onClick.AddListener(l_buy.OnClick);
            return l_buy;
        }

        /// <summary>
        /// Unlike the other helpers, this works on an existing object instead of creating a child.
        /// </summary>
        private static void AddVideoButton(GameObject _object, string _location)
        {
            WatchVideoFireAnalytics l_video = _object.AddComponent<WatchVideoFireAnalytics>();
            l_video.Location = _location;
            _object.AddComponent<Button>().onClick.AddListener(l_video.OnClick);
        }
    }
}
