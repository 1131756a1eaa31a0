/*
 * Drives the game through GameRun taps, from the welcome screen into the garage, and checks the
 * printed screen dump of "path: text" lines and "[analytics]" lines. It also checks live scene
 * objects reached through GameObject.Find, FindObjectOfType and the audio manager. Each GameRun
 * without a folder gets a fresh save folder, so every test starts from a new user. Restart opens a
 * second run on the same folder, so the checks after it see only what was saved and loaded back.
 * The wallet and upgrade tests also call ECDS2017Wallet and UpgradeLevel.Consume directly, without
 * any screen.
 */
using System.Collections.Generic;
using DRATAVIO.ECDS2017.Audio.ManagerAudio;
using DRATAVIO.ECDS2017.Config;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.CarUpgrade;
using DRATAVIO.ECDS2017.GarageCameraSystem;
using DRATAVIO.ECDS2017.SaveGame.Data;
using Example;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Gameplay.Tweaks.Addons;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class GarageTests
    {
        /// <summary>
        /// One string holding two taps: a wait, then the welcome screen's continue click. Tap joins
        /// its arguments with "\n", so the embedded newline splits this into two ordinary lines in
        /// front of whatever follows it.
        /// </summary>
        private const string GARAGE = "wait 1\nclick UI/C01_WelcomeScreen/TapToContinueButton";

        [Fact]
        public void GarageBrowsesAndBuysACar()
        {
            GameRun l_run = new GameRun();
            Assert.Contains("UI/C02_Garage/carNameLabel: Offroad Truck", l_run.Tap(GARAGE, "UI/C02_Garage OnClickCarLeftButtonClick", "screen"));
            // Two right presses after the left one reach Light Roadster, which the user does not
            // own yet. The NextButton click is refused and printed as not interactable, and the
            // car's coin and blueprint prices are shown.
            string l_locked = l_run.Tap("UI/C02_Garage OnClickCarRightButtonClick", "UI/C02_Garage OnClickCarRightButtonClick", "click UI/C02_Garage/NextButton", "screen");
            Assert.Contains("UI/C02_Garage/NextButton is not interactable", l_locked);
            Assert.Contains("UI/C02_Garage/CountLabel: 1/4", l_locked);
            Assert.Contains("UI/C02_Garage/carNameLabel: Light Roadster", l_locked);
            Assert.Contains("UI/C02_Garage/carIcon: [Class LIGHTWEIGHT]", l_locked);
            Assert.Contains("UI/C02_Garage/PurchaseSOFT_CURRENCY/PriceLabel: 1000", l_locked);
            Assert.Contains("UI/C02_Garage/PurchaseBLUEPRINT/PriceLabel: 10", l_locked);

            // Buying with soft currency raises the count from 1/4 to 2/4 and logs a car_bought
            // event with the price of 1000. With the car owned, the dump carries no price labels
            // and NextButton becomes interactable.
            string l_bought = l_run.Tap("click UI/C02_Garage/PurchaseSOFT_CURRENCY", "screen");
            Assert.Contains("UI/C02_Garage/CountLabel: 2/4", l_bought);
            Assert.Contains("[analytics] car_bought car_id=1 car_name=LIGHT_ROADSTER class=1 currency=SOFT_CURRENCY quantity=1000", l_bought);
            Assert.DoesNotContain("PriceLabel", l_bought);
            Assert.True(GameObject.Find("UI/C02_Garage/NextButton").GetComponent<Button>().interactable);
            // The restarted run waits one step so the save can load. The new user's 1500 soft
            // currency minus the 1000 paid leaves the 500 read back.
            l_run.Restart().Tap("wait 1");
            Assert.Equal(500u, GameApp.Instance.UserMgr.GetCurrentUser.Wallet.GetQuantityOfCurrency(ECDS2017Wallet.SOFT_CURRENCY));
        }

        [Fact]
        public void PurchaseConfirmationShowsTheReturnButtonAfterTheAnimatedCameraOrAtOnceWithTheFreeCamera()
        {
            GameRun l_run = new GameRun();
            // One right press from the starting car selects Light Roadster. The purchase opens the
            // C04 confirmation screen at once, but while the animated purchase camera plays, the
            // return button's label is not yet in the dump.
            string l_animated = l_run.Tap(GARAGE, "UI/C02_Garage OnClickCarRightButtonClick", "click UI/C02_Garage/PurchaseSOFT_CURRENCY", "screen");
            Assert.Contains("UI/C04_CarPurchaseConfirmation/carNameLabel: Light Roadster", l_animated);
            Assert.Contains("UI/C04_CarPurchaseConfirmation/carIcon: [Class LIGHTWEIGHT]", l_animated);
            Assert.Contains("UI/C04_CarPurchaseConfirmation/CarPurchaseMessageLabel: Purchase successful!", l_animated);
            Assert.DoesNotContain("Return2GarageButtonLabel", l_animated);
            Assert.True(Object.FindObjectOfType<GarageCameraManager>().AnimatedPurchaseCamera.gameObject.activeSelf);
            // After three more seconds the return button's label appears, and clicking it removes
            // the whole confirmation screen from the dump.
            Assert.Contains("UI/C04_CarPurchaseConfirmation/Return2GarageButton/Return2GarageButtonLabel", l_run.Tap("wait 3", "screen"));
            Assert.DoesNotContain("C04_CarPurchaseConfirmation", l_run.Tap("click UI/C04_CarPurchaseConfirmation/Return2GarageButton", "screen"));

            // FreeCamera is set on the scene's confirmation object before the second purchase, so
            // only that purchase takes the free-camera path. The hard currency added on the next
            // line lets the hard-currency purchase of the following car go through.
            Scene.CarPurchaseConfirmation.FreeCamera = true;
            GameApp.Instance.UserMgr.GetCurrentUser.Wallet.EarnOfCurrency(ECDS2017Wallet.HARD_CURRENCY, 40);
            string l_free = l_run.Tap("UI/C02_Garage OnClickCarRightButtonClick", "click UI/C02_Garage/PurchaseHARD_CURRENCY", "screen");
            // With the free camera, no success message is printed, the return button shows
            // straight away, and the orbit camera is the one left active.
            Assert.DoesNotContain("CarPurchaseMessageLabel", l_free);
            Assert.Contains("UI/C04_CarPurchaseConfirmation/Return2GarageButton/Return2GarageButtonLabel: Return to garage", l_free);
            Assert.True(Object.FindObjectOfType<GarageCameraManager>().OrbitCamera.gameObject.activeSelf);
        }

        [Fact]
        public void SettingsChangeEachControlAndAreReadBackAfterRestart()
        {
            GameRun l_run = new GameRun();
            // Each B07_Configuration handler is called by name. The three volume handlers take a
            // slider value, and the two toggles take 1 to switch on. The dump is taken before the
            // close click, so it shows the popup in its changed state: units in mph and Spanish
            // text.
            string l_changed = l_run.Tap(GARAGE, "click UI/C02_Garage/SettingsButton", "UI/B07_Configuration ChangeSpeedDisplayHandler", "UI/B07_Configuration ChangeLocaleHandler", "UI/B07_Configuration ToggleSaveOnCloudHandler 1", "UI/B07_Configuration ToggleEnableNotificationsHandler 1", "UI/B07_Configuration ToggleFxVolumeHandler 0.25", "UI/B07_Configuration ToggleMusicVolumeHandler 0.5", "UI/B07_Configuration ToggleEngineVolumeHandler 0.75", "screen", "click UI/B07_Configuration/CloseButton");
            Assert.Contains("UI/B07_Configuration/UnitsValueLabel: mph", l_changed);
            Assert.Contains("UI/B07_Configuration/PopupTitleLabel: Ajustes", l_changed);
            Assert.Contains("UI/B07_Configuration/LanguageImage: [Flag Spanish]", l_changed);
            Assert.Contains("UI/C02_Garage/NextButtonLabel: Siguiente", l_changed);
            // The effects volume is already applied to the audio source, before any restart.
            Assert.Equal(0.25f, ManagerAudio.Instance.FxSource.volume);

            // A restart on the same save folder reopens settings. The units, language, toggles,
            // slider and all three volumes must come back from the saved data for the checks below
            // to pass.
            string l_again = l_run.Restart().Tap(GARAGE, "click UI/C02_Garage/SettingsButton", "screen");
            Assert.Contains("UI/B07_Configuration/UnitsValueLabel: mph", l_again);
            Assert.Contains("UI/B07_Configuration/PopupTitleLabel: Ajustes", l_again);
            // AppData is cast to ECDS2017AppConfig to read the two flags that the toggles set.
            ECDS2017AppConfig l_config = (ECDS2017AppConfig)GameApp.Instance.AppData;
            Assert.True(l_config.SaveOnCloud && l_config.EnabledNotifications);
            Assert.Equal(1f, GameObject.Find("UI/B07_Configuration/EnableNotificationsSlider").GetComponent<Slider>().value);
            Assert.Equal(new[] { 0.25f, 0.5f, 0.75f }, new[] { ManagerAudio.Instance.FxSource.volume, ManagerAudio.Instance.MusicSource.volume, ManagerAudio.Instance.CarFxSource.volume });
        }

        [Fact]
        public void WalletSpendsOnlyWhatItHoldsAndReportsEarnings()
        {
            // This wallet starts with 100 in the first argument and 5 in the second, which the
            // hard-currency checks below show is the hard amount.
            ECDS2017Wallet l_wallet = new ECDS2017Wallet(100, 5);
            List<string> l_changes = new List<string>();
            l_wallet.OnCurrencyChangeEvent.AddListener(l_changes.Add);
            // Spending 6 hard out of 5 fails and leaves the 5 untouched. The change list ends up
            // holding only the later earning, so the failed spend raised no change event.
            Assert.False(l_wallet.SpendOfCurrency(ECDS2017Wallet.HARD_CURRENCY, 6));
            Assert.Equal(5u, l_wallet.GetQuantityOfCurrency(ECDS2017Wallet.HARD_CURRENCY));
            l_wallet.EarnOfCurrency(ECDS2017Wallet.UPGRADE_POINT_POWER, 1);
            Assert.Equal(new[] { ECDS2017Wallet.UPGRADE_POINT_POWER }, l_changes);
        }

        [Fact]
        public void UpgradeCostIsPaidWholeOrNotAtAll()
        {
            // A run is started only so the tweaks backend addon is loaded. Its data supplies the
            // upgrade requirements used below.
            new GameRun().Tap("wait 1");
            ECDS2017TweaksData l_tweaks = (ECDS2017TweaksData)((TweaksBackendAddon)GameApp.Instance.GetAddon<IBackendAddon>(TweaksBackendAddon.ADDON_TOKEN)).Data;
            UpgradeLevel l_level = l_tweaks.GetUpgradeRequisitesForStatAndLevel(CarType.CLASSIC_COUPE, UpgradeType.POWER, 0);
            ECDS2017Wallet l_wallet = new ECDS2017Wallet(1500, 0);
            CarData l_car = new CarData { CarType = CarType.CLASSIC_COUPE };
            // Level 0 of the power upgrade for CLASSIC_COUPE needs a power upgrade point as well
            // as coins. With 1500 coins and no point, Consume fails and takes nothing.
            Assert.False(l_level.Consume(l_wallet, l_car));
            Assert.Equal(1500u, l_wallet.GetQuantityOfCurrency(ECDS2017Wallet.SOFT_CURRENCY));
            l_wallet.EarnOfCurrency(ECDS2017Wallet.UPGRADE_POINT_POWER, 1);
            // With one power point, Consume succeeds and takes both parts: 1500 − 100 = 1400
            // coins, and the point goes from 1 to 0.
            Assert.True(l_level.Consume(l_wallet, l_car));
            Assert.Equal(1400u, l_wallet.GetQuantityOfCurrency(ECDS2017Wallet.SOFT_CURRENCY));
            Assert.Equal(0u, l_wallet.GetQuantityOfCurrency(ECDS2017Wallet.UPGRADE_POINT_POWER));
        }
    }
}
