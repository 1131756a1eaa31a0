/*
 * Drives the car configuration screen through typed taps and checks views, cameras, upgrades and
 * paint purchases against the `screen` output, the wallet and the reloaded save. Each test makes a
 * fresh run with Start and opens the screen with Show. The static properties read the current
 * user's wallet, current car and the first garage car model's paint from the live app, so they
 * only give values once a run has loaded a user.
 */
using System.Linq;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.GarageCameraSystem;
using DRATAVIO.ECDS2017.SaveGame.Data;
using DRATAVIO.ECDS2017.UI.Garage;
using Example;
using GameLibrary.Core.App;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CarConfigTests
    {
        private const string C03 = "UI/C03_CarConfig/";
        private const string POWER = C03 + "UpgradeRootGO/POWER/";
        /// <summary>
        /// Resolves to the power card's requisite entry under ParentNoMaxLevel, the part shown
        /// while the stat is below its top level.
        /// </summary>
        private const string CARD = POWER + "ParentNoMaxLevel/RequisitesPlaceHolder/Requisite(Clone)/";
        /// <summary>
        /// A complete tap command; the test that uses it directly, with no upgrade point earned,
        /// expects the click to be refused.
        /// </summary>
        private const string BUY = "click " + POWER + "ParentUnlock/SoftCurrencyPurchaseButton";
        private const string PAINT = C03 + "WorkshopRootGO/";
        /// <summary>
        /// Has no index: appending "1 Select" gives the tap "…/CarColorList/Color1 Select", the
        /// same path-then-name form used for handler taps.
        /// </summary>
        private const string COLOR = PAINT + "CarColorList/Color";
        private const string B22 = "click UI/B22_CustomizationConfirm/";

        /// <summary>
        /// The cast is needed because the user's wallet is read here through the game's own
        /// currency names.
        /// </summary>
        private static ECDS2017Wallet Wallet => (ECDS2017Wallet)GameApp.Instance.UserMgr.GetCurrentUser.Wallet;
        private static CarData Car => GameApp.Instance.UserMgr.GetCurrentUser.GetCurrentSlot<ECDS2017Slot>().CurrentCarData;
        /// <summary>
        /// The preview and the applied paint are both checked through the material colour of the
        /// first car model.
        /// </summary>
        private static Color CarPaint => Object.FindObjectOfType<GarageStandCarSelector>().CarModels[0].material.color;
        private static uint Soft => Wallet.GetQuantityOfCurrency(ECDS2017Wallet.SOFT_CURRENCY);

        /// <summary>
        /// Starts the game, enters the garage, then opens the car configuration with its Next
        /// button and taps.
        /// </summary>
        private static GameRun Start()
        {
            // The two-second wait lets the loading finish before the welcome screen's continue
            // button is clicked; the configuration screen itself is opened only by Show.
            GameRun l_run = new GameRun();
            l_run.Tap("wait 2", "click UI/C01_WelcomeScreen/TapToContinueButton");
            return l_run;
        }

        private static string Show(GameRun _run, params string[] _taps)
        {
            // Only the output of the caller's taps is returned; the Next tap's own output is
            // dropped.
            _run.Tap("click UI/C02_Garage/NextButton");
            return _run.Tap(_taps);
        }

        [Fact]
        public void CarConfigShowsTheCarAndSwitchesViewsAndLeaves()
        {
            GameRun l_run = Start();
            string l_shown = Show(l_run, "screen");
            // Carriage returns are stripped so that the expected "\n" separators match; the four
            // labels must appear on consecutive lines in this order.
            Assert.Contains(C03 + "CarClassIcon: [Class CLASSIC]\n" + C03 + "CarNameLabel: Classic Coupe\n" + C03 + "RankTitleLabel: Rank\n" + C03 + "CarRankLabel: 0/18", l_shown.Replace("\r", ""));
            Assert.DoesNotContain(PAINT, l_shown);
            GarageCameraManager l_cameras = Object.FindObjectOfType<GarageCameraManager>();
            Assert.True(l_cameras.UpgradeCamera.gameObject.activeSelf);
            // The workshop view is expected to replace the power upgrades in the output and to
            // switch to the paint camera.
            string l_workshop = l_run.Tap("click " + C03 + "WorkshopButton", "screen");
            Assert.Contains(PAINT + "WorkshopTitleLabel: Workshop", l_workshop);
            Assert.DoesNotContain(POWER, l_workshop);
            Assert.True(l_cameras.PaintJobCamera.gameObject.activeSelf);
            Assert.Contains(POWER + "HeaderTitleLabel: Power", l_run.Tap("click " + C03 + "UpgradeButton", "screen"));
            Assert.True(l_cameras.UpgradeCamera.gameObject.activeSelf);
            Assert.Contains("C02_Garage", l_run.Tap("click " + C03 + "BackButton", "screen"));
            // Show reopens the configuration from the garage first, then its Next button leads to
            // mode selection.
            Assert.Contains("A03_ModeSelectionZones", Show(l_run, "click " + C03 + "NextButton", "screen"));
        }

        [Fact]
        public void UpgradeSpendsTheCostRaisesLevelAndRankSavesAndReports()
        {
            GameRun l_run = Start();
            // One power point, earned before the screen opens, makes the power requisite read 1/1
            // with the Held image, while the brake card without a point reads 0/1 with Short.
            Wallet.EarnOfCurrency(ECDS2017Wallet.UPGRADE_POINT_POWER, 1);
            uint l_soft = Soft;
            string l_shown = Show(l_run, "screen").Replace("\r", "");
            // The label shows the stored level plus one: stored 0 shows 1/4, and after the
            // purchase stored 1 shows 2/4.
            Assert.Contains(POWER + "HeaderCurrentLevelLabel: 1/4", l_shown);
            Assert.Contains(CARD + "CounterLabel: 1/1\n" + CARD + "FullFilledImage: [Held]", l_shown);
            Assert.Contains(C03 + "UpgradeRootGO/BRAKE/ParentNoMaxLevel/RequisitesPlaceHolder/Requisite(Clone)/CounterLabel: 0/1\n" + C03 + "UpgradeRootGO/BRAKE/ParentNoMaxLevel/RequisitesPlaceHolder/Requisite(Clone)/NotFullFilledImage: [Short]", l_shown);
            Assert.Contains(POWER + "ParentNoMaxLevel/RankPlaceHolder/Reward(Clone)/RankGO/RankValueLabel: 1", l_shown);
            Assert.Contains(POWER + "ParentUnlock/SoftCurrencyPurchaseButton/SoftCurrencyPurchasePriceLabel: 100", l_shown);
            string l_bought = l_run.Tap(BUY, "screen");
            Assert.Contains("[analytics] car_upgraded car_id=0 class=0 upgrade_parameter=power upgrade_level=1 sc_price=100", l_bought);
            Assert.Contains(POWER + "HeaderCurrentLevelLabel: 2/4", l_bought);
            Assert.Contains(C03 + "CarRankLabel: 1/18", l_bought);
            // The next power level is then shown locked behind the Brakes stat.
            Assert.Contains(POWER + "ParentLock/LockByStat1PlaceHolder/LockByStat(Clone)/StatNameLabel: Brakes", l_bought);
            Assert.Contains(POWER + "ParentLock/LockByStat1PlaceHolder/LockByStat(Clone)/CurrentLevelLabel: 2/4", l_bought);
            Assert.Equal(l_soft - 100, Soft);
            // Reloading the user makes the checks below read what was saved, not only what is in
            // memory.
            Assert.True(GameApp.Instance.UserMgr.LoadUser());
            Assert.Equal(1, Car.SpeedUpdadeLevel.StoredValue);
            Assert.Equal(1, Car.CurrentRank);
            // The single earned power point is spent by the purchase, leaving 0.
            Assert.Equal(0u, Wallet.GetQuantityOfCurrency(ECDS2017Wallet.UPGRADE_POINT_POWER));
        }

        [Fact]
        public void UpgradeIsRefusedWhenShortAndNothingIsSpent()
        {
            GameRun l_run = Start();
            uint l_soft = Soft;
            // With no power point earned, the purchase is expected to fail with no event, no level
            // change and no soft currency spent.
            string l_refused = Show(l_run, BUY, "screen");
            Assert.DoesNotContain("car_upgraded", l_refused);
            Assert.Contains(POWER + "HeaderCurrentLevelLabel: 1/4", l_refused);
            Assert.Equal(l_soft, Soft);
        }

        [Fact]
        public void LastUpgradeShowsTheMaxLevelView()
        {
            GameRun l_run = Start();
            // Stored levels of 2 show 3/4. With the hard currency, power points and blueprints
            // granted here, the hard purchase at price 5 reaches 4/4, and the BRAKE section
            // follows straight after the max-level label.
            Car.SpeedUpdadeLevel.StoredValue = 2;
            Car.HandlingUpgradeLevel.StoredValue = 2;
            Wallet.EarnOfCurrency(ECDS2017Wallet.HARD_CURRENCY, 5);
            Wallet.EarnOfCurrency(ECDS2017Wallet.UPGRADE_POINT_POWER, 3);
            Wallet.EarnOfCurrency(ECDS2017Wallet.GetBlueprintCurrencyName(CarType.CLASSIC_COUPE), 4);
            Assert.Contains(POWER + "ParentUnlock/HardCurrencyPurchaseButton/HardCurrencyPurchasePriceLabel: 5", Show(l_run, "screen"));
            string l_max = l_run.Tap("click " + POWER + "ParentUnlock/HardCurrencyPurchaseButton", "screen");
            Assert.Contains(POWER + "HeaderCurrentLevelLabel: 4/4\n" + POWER + "ParentMaxLevel/MaxLevelLabel: Max level\n" + C03 + "UpgradeRootGO/BRAKE/", l_max.Replace("\r", ""));
            // A second car is marked owned so that the garage's right-arrow handler can switch to
            // it; its upgrade price is then expected, without checking the amount.
            GameApp.Instance.UserMgr.GetCurrentUser.GetCurrentSlot<ECDS2017Slot>().GetCarData(CarType.LIGHT_ROADSTER).Owned.StoredValue = true;
            l_run.Tap("click " + C03 + "BackButton", "UI/C02_Garage OnClickCarRightButtonClick");
            string l_other = Show(l_run, "screen");
            Assert.Contains(C03 + "CarNameLabel: Light Roadster", l_other);
            Assert.Contains(POWER + "ParentUnlock/SoftCurrencyPurchaseButton/SoftCurrencyPurchasePriceLabel: ", l_other);
        }

        [Fact]
        public void PaintsPreviewOnTheCarAndAreBoughtAndApplied()
        {
            GameRun l_run = Start();
            uint l_soft = Soft;
            // Selecting colour 1 previews it on the car before it is bought, showing a buy price
            // of 500 and no apply button.
            string l_preview = Show(l_run, "click " + C03 + "WorkshopButton", COLOR + "1 Select", "screen");
            Assert.Equal(Scene.CarColors.Colors[1].Color, CarPaint);
            Assert.Contains(PAINT + "BuyPaintGameObject/BuyPaintPriceLabel: 500", l_preview);
            Assert.DoesNotContain("ApplyPaintButton", l_preview);
            string l_bought = l_run.Tap("click " + PAINT + "BuyPaintGameObject", "screen");
            Assert.Contains("[analytics] customization_bought car_id=0 customization_id=paint_blue currency_type=SOFT_CURRENCY price=500", l_bought);
            Assert.Contains(COLOR + "1/ActiveGizmo: [Active]", l_bought);
            Assert.DoesNotContain("BuyPaintGameObject", l_bought);
            Assert.Equal(l_soft - 500, Soft);
            // Colour 0 is already owned, so selecting it offers Apply instead of Buy.
            Assert.Contains(PAINT + "ApplyPaintButton/ApplyPaintLabel: Apply changes?", l_run.Tap(COLOR + "0 Select", "screen"));
            l_run.Tap("click " + PAINT + "ApplyPaintButton");
            Assert.True(GameApp.Instance.UserMgr.LoadUser());
            Assert.Equal(CarColorType.RED, Car.SelectedCarColor);
            // After the reload, blue counts as bought, so it cannot be purchased again.
            Assert.False(Car.CanPurchaseColor(CarColorType.BLUE));
        }

        [Fact]
        public void LeavingWithAnUnappliedPaintAsksToPurchaseDiscardOrApply()
        {
            GameRun l_run = Start();
            // Leaving with an unbought preview opens the B22 confirmation, which shows the paint
            // price.
            Assert.Contains("UI/B22_CustomizationConfirm/PurchaseButton/PurchaseButtonLabel: 500", Show(l_run, "click " + C03 + "WorkshopButton", COLOR + "1 Select", "click " + C03 + "BackButton", "screen"));
            Assert.Contains("customization_bought", l_run.Tap(B22 + "PurchaseButton"));
            Assert.Equal(CarColorType.BLUE, Car.SelectedCarColor);
            // Switching to the upgrade view with a colour 2 preview opens B22 again; Discard puts
            // the car back to the bought blue.
            l_run.Tap(COLOR + "2 Select", "click " + C03 + "UpgradeButton", B22 + "DiscardButton");
            Assert.Equal(Scene.CarColors.Colors[1].Color, CarPaint);
            // An owned but unapplied colour makes B22 offer Apply rather than Purchase; Apply
            // closes it and saves red.
            Assert.Contains("UI/B22_CustomizationConfirm/ApplyButton/ApplyButtonLabel: OK", l_run.Tap(COLOR + "0 Select", "click " + C03 + "NextButton", "screen"));
            Assert.DoesNotContain("B22", l_run.Tap(B22 + "ApplyButton", "screen"));
            Assert.Equal(CarColorType.RED, Car.SelectedCarColor);
        }
    }
}
