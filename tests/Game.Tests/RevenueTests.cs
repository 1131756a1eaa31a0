/*
 * Covers the revenue side of the game. This includes the two Heyzap addons, the coin and gold
 * shop, the store's real-money purchases, the starter-pack bundle, and banner, interstitial and
 * rewarded ads. Most tests enter the garage through StartInGarage and read the results from the
 * printed dump and the current user's wallet. Static services are adjusted directly:
 * TimeServer.Advance shifts the server clock, and Store.PayNextPurchase lets the next store
 * purchase succeed. This shared static state is one reason the assembly is set to run its tests
 * one at a time.
 */
using System;
using System.Threading;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.SaveGame.Data;
using GameLibrary.Revenue.Ads.Addons.Interfaces;
using GameLibrary.Revenue.Ads.Addons.Tools;
using GameLibrary.Revenue.Ads.Heyzap.Addons;
using GameLibrary.Revenue.Ads.Heyzap.SaveGame.Data;
using TimeService;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
    public sealed class RevenueTests
    {
        /// <summary>
        /// Unlike the garage tests' constant, this one holds no wait. StartInGarage waits three
        /// steps first so the startup addons have run.
        /// </summary>
        private const string GARAGE = "click UI/C01_WelcomeScreen/TapToContinueButton";
        private const string SHOP = "UI/B09_CurrencyShop/";

        private static GameRun StartInGarage()
        {
            GameRun l_run = new GameRun();
            l_run.Tap("wait 3", GARAGE);
            return l_run;
        }

        /// <summary>
        /// The wallet is looked up on every read, so it always belongs to the current user of the
        /// newest run rather than one held from earlier.
        /// </summary>
        private static Wallet Wallet
        {
            get { return GameApp.Instance.UserMgr.GetCurrentUser.Wallet; }
        }

        [Fact]
        public void HeyzapAddonsAreFoundByNameAndTypeAndTheAdsAddonStartsAfterItsBackend()
        {
            string l_out = new GameRun().Tap("wait 3");
            Assert.IsType<HeyzapBackendAddon>(GameApp.Instance.GetAddon<IBackendAddon>("Heyzap"));
            Assert.True(((HeyzapRevenueAdsAddon)GameApp.Instance.GetAddon<IRevenueAdsAddon>("Heyzap")).IsInitialized);
            // Both addons are registered under the name "Heyzap" but found through different
            // interfaces. The order of their printed lines shows the backend addon finished before
            // the ads addon.
            Assert.True(l_out.IndexOf("addon Heyzap (HeyzapBackendAddon) initialized: True") < l_out.IndexOf("addon Heyzap (HeyzapRevenueAdsAddon) initialized: True"));
        }

        [Fact]
        public void ShopSellsCoinsForGoldAndTheStoreRefusesRealMoneyByDefault()
        {
            GameRun l_run = StartInGarage();
            // CoinPack0 is paid with gold, and its analytics line gives 10 gold. The user's 10
            // gold drops to 0 and the coins go from 1500 to 2500. The success screen repeats the
            // pack without its buy button.
            string l_out = l_run.Tap("click UI/C02_Garage/CoinShopButton", "click " + SHOP + "SoftParentGO/CoinPack0(Clone)/BuyButton", "screen");
            Assert.Contains(SHOP + "SoftParentGO/CoinPack2(Clone)/QuantityLabel: 12000", l_out);
            Assert.Contains("[analytics] sc_bought currency_pack=coin_pack_SMALL hc_quantity=10", l_out);
            Assert.Contains("UI/B16_PurchaseSuccess/ParentGO/CoinPack0(Clone)/QuantityLabel: 1000", l_out);
            Assert.DoesNotContain("B16_PurchaseSuccess/ParentGO/CoinPack0(Clone)/BuyButton", l_out);
            Assert.Equal(0u, Wallet.GetQuantityOfCurrency("Hard"));
            Assert.Equal(2500u, Wallet.GetQuantityOfCurrency("Soft"));

            l_out = l_run.Tap("click UI/B16_PurchaseSuccess/CloseButton", "click " + SHOP + "GoldCurrencyButton", "click " + SHOP + "GoldParentGO/GoldPack0(Clone)/BuyButton", "screen");
            // The gold pack costs real money, so it goes to the store. With no PayNextPurchase
            // call, the store declines it, the fail screen shows, and gold stays at 0.
            Assert.Contains("[analytics] revenue_start purchase_id=gold_pack_SMALL attribution=shop\n[store] purchase gold_pack_SMALL: PaymentDeclined", l_out);
            Assert.Contains("UI/B17_PurchaseFail/TitleLabel: Purchase failed", l_out);
            Assert.Equal(0u, Wallet.GetQuantityOfCurrency("Hard"));
        }

        [Fact]
        public void CoinPackIsRefusedWhenGoldIsShort()
        {
            // CoinPack1 costs more gold than the 10 held. The purchase fails and both balances
            // stay at their starting values.
            string l_out = StartInGarage().Tap("click UI/C02_Garage/CoinShopButton", "click " + SHOP + "SoftParentGO/CoinPack1(Clone)/BuyButton", "screen");
            Assert.Contains("UI/B17_PurchaseFail/TitleLabel: Purchase failed", l_out);
            Assert.Equal(10u, Wallet.GetQuantityOfCurrency("Hard"));
            Assert.Equal(1500u, Wallet.GetQuantityOfCurrency("Soft"));
        }

        [Fact]
        public void StarterPackIsClaimableCountsDownAndClosesWhenTheServerSaysItExpired()
        {
            // The time server is shifted three days less 15 seconds ahead for this test only. The
            // finally block shifts it back by the same amount so the other tests see the unshifted
            // clock.
            TimeSpan l_ahead = TimeSpan.FromDays(3) - TimeSpan.FromSeconds(15);
            TimeServer.Advance(l_ahead);
            try
            {
                GameRun l_run = StartInGarage();
                string l_out = l_run.Tap("screen", "click UI/C02_Garage/StarterPackEntryPoint/ClaimButton", "screen");
                Assert.Contains("UI/C02_Garage/StarterPackEntryPoint/TimerLabel: 2d 23:59:", l_out);
                Assert.Contains("[analytics] show_bundle bundle_id=starter_pack open_method=forced access_point=garage", l_out);
                foreach (string l_label in new[] { "DiscountLabel: 50% OFF", "StarterPackHeaderLabel: Starter Pack", "HardCurrencyLabel: 50", "CarNameLabel: Light Roadster", "BlueprintCountLabel: 10", "SoftCurrencyLabel: 5000", "RealValueLabel: Real value: 10.00", "TimerLabel: 2d 23:59:" })
                {
                    Assert.Contains("UI/B11_Bundle/" + l_label, l_out);
                }
                // The first bundle timer line is kept. The real sleep of over a second, besides
                // the wait step, makes sure actual time has moved before the timer text is
                // compared.
                string l_timer = Array.Find(l_run.Tap("screen").Split('\n'), _l => _l.StartsWith("UI/B11_Bundle/TimerLabel"));
                Thread.Sleep(1100);
                Assert.DoesNotContain(l_timer, l_run.Tap("wait 1", "screen"));

                // Twelve more seconds later the bundle screen is gone from the dump entirely.
                Assert.DoesNotContain("UI/B11_Bundle/", l_run.Tap("wait 12", "screen"));
            }
            finally
            {
                TimeServer.Advance(-l_ahead);
            }
        }

        [Fact]
        public void NotEnoughCurrencyOffersTwoPacksAndOpensTheShopOnItsTab()
        {
            GameRun l_run = StartInGarage();
            // One right press selects Light Roadster, and buying it with hard currency is short of
            // gold. The not-enough screen offers gold packs, and its store button opens the shop
            // with the gold packs shown.
            string l_out = l_run.Tap("UI/C02_Garage OnClickCarRightButtonClick", "click UI/C02_Garage/PurchaseHARD_CURRENCY", "screen", "click UI/B14_NotEnoughCurrency/GoStoreButton", "screen");
            Assert.Contains("UI/B14_NotEnoughCurrency/TitleLabel: Not enough gold", l_out);
            Assert.Contains("UI/B14_NotEnoughCurrency/GoStoreButtonLabel: Get gold", l_out);
            Assert.Contains("UI/B14_NotEnoughCurrency/ParentGO/GoldPack1(Clone)/QuantityLabel: 550", l_out);
            Assert.Contains(SHOP + "GoldParentGO/GoldPack2(Clone)", l_out);

            // After both popups close, a second right press moves past Light Roadster to a car
            // whose coin price is above the 1500 held. The not-enough screen now offers coin packs
            // and opens the shop on the coin tab only. Nothing is bought, so the owned count and
            // coins are unchanged.
            l_out = l_run.Tap("click " + SHOP + "CloseButton", "click UI/B14_NotEnoughCurrency/CloseButton", "UI/C02_Garage OnClickCarRightButtonClick", "click UI/C02_Garage/PurchaseSOFT_CURRENCY", "click UI/B14_NotEnoughCurrency/GoStoreButton", "screen");
            Assert.Contains("UI/B14_NotEnoughCurrency/TitleLabel: Not enough coins", l_out);
            Assert.Contains("UI/B14_NotEnoughCurrency/ParentGO/CoinPack2(Clone)/QuantityLabel: 12000", l_out);
            Assert.Contains(SHOP + "SoftParentGO/CoinPack0(Clone)", l_out);
            Assert.DoesNotContain(SHOP + "GoldParentGO", l_out);
            Assert.DoesNotContain("car_bought", l_out);
            Assert.Contains("UI/C02_Garage/CountLabel: 1/4", l_out);
            Assert.Equal(1500u, Wallet.GetQuantityOfCurrency("Soft"));
        }

        [Fact]
        public void AdsReachTheProxyAndInterstitialsComeAtMostEveryFiveMinutes()
        {
            GameRun l_run = StartInGarage();
            // Listeners are hooked on the scene's ads proxy so the test can see which events reach
            // it. Each event appends its flag to one string in the order it fires.
            RevenueAdsAddonProxy l_proxy = Example.Scene.Revenue.GetComponent<RevenueAdsAddonProxy>();
            string l_events = string.Empty;
            l_proxy.OnBannerAdInDisplayEvent.AddListener((_shown, _tag) => l_events += " banner " + _shown);
            l_proxy.OnIncentivizedAdShouldGiveRewardEvent.AddListener((_give, _tag) => l_events += " reward " + _give);
            // Settings is opened three times, with 300 seconds waited after the first close.
            // Splitting on the interstitial line yields two pieces, meaning exactly one
            // interstitial was shown across all these opens.
            string l_out = l_run.Tap("click UI/C02_Garage/SettingsButton", "click UI/B07_Configuration/CloseButton", "wait 300", "click UI/C02_Garage/SettingsButton", "click UI/B07_Configuration/CloseButton", "click UI/C02_Garage/SettingsButton");
            Assert.Contains("[ads] banner show bottom", l_out);
            Assert.Equal(2, l_out.Split("[ads] interstitial show").Length);
            // A rewarded ad requested straight through the Heyzap ads addon reports success. The
            // proxy's last two events are a shown banner followed by a granted reward.
            Assert.True(GameApp.Instance.GetAddon<IRevenueAdsAddon>("Heyzap").ShowIncentivizedAd());
            Assert.EndsWith("banner True reward True", l_events);

            // Tapping the coin-video label in the shop sends the incentivized-video analytics
            // event with the shop location.
            l_out = l_run.Tap("click UI/B07_Configuration/CloseButton", "click UI/C02_Garage/CoinShopButton", "click " + SHOP + "SoftVideoButtonLabel");
            Assert.Contains("[analytics] incentivized_video video_location=shop_sc local_time=", l_out);
        }

        [Fact]
        public void NewsFeedShowsATopBannerUntilItCloses()
        {
            GameRun l_run = StartInGarage();
            // Opening the news feed shows a banner at the top, and closing the feed destroys it.
            Assert.Contains("[ads] banner show top", l_run.Tap("click UI/C02_Garage/NewsButton"));
            Assert.Contains("[ads] banner destroy", l_run.Tap("click UI/B10_NewsFeed/CloseButton"));
        }

        [Fact]
        public void PaidPurchaseCreditsAndMakesThePayerAdFree()
        {
            GameRun l_run = StartInGarage();
            // The next store purchase is paid instead of declined. The gold pack's 100 adds to the
            // starting 10 for 110.
            Store.PayNextPurchase();
            string l_out = l_run.Tap("click UI/C02_Garage/GoldShopButton", "click " + SHOP + "GoldParentGO/GoldPack0(Clone)/BuyButton", "screen", "click UI/B16_PurchaseSuccess/CloseButton", "click " + SHOP + "CloseButton", "wait 300", "click UI/C02_Garage/SettingsButton");
            Assert.Contains("[store] purchase gold_pack_SMALL: paid", l_out);
            Assert.Contains("UI/B16_PurchaseSuccess/ParentGO/GoldPack0(Clone)/QuantityLabel: 100", l_out);
            Assert.Equal(110u, Wallet.GetQuantityOfCurrency("Hard"));
            // The purchase marks the user as a payer in the Heyzap user data. Even after a
            // 300-second wait and a settings open, neither a banner nor an interstitial is shown.
            Assert.True(((HeyzapAddonUserData)GameApp.Instance.UserMgr.GetCurrentUser.GetAddonData("Heyzap")).UserIsPayer.StoredValue);
            Assert.DoesNotContain("[ads] banner show", l_out);
            Assert.DoesNotContain("[ads] interstitial show", l_out);
        }
    }
}
