/*
 * Covers start-up and window handling by driving a run with typed taps and by calling the window
 * manager directly: the splash and loading window, session and play-time counting across a
 * restart, tip rotation, the dialog popup's variants, the quit dialog, the currency shop's tabs,
 * and a screen back stack with popups over it. Windows reaches the manager through the UI backend
 * addon, so it can only be used once a run has started the app.
 */
using System.IO;
using DRATAVIO.ECDS2017.GarageCameraSystem;
using DRATAVIO.ECDS2017.SaveGame.Data;
using DRATAVIO.ECDS2017.UI.Windows;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Addons;
using GameLibrary.Core.UI.Windows.Controller;
using GameLibrary.Core.UI.Windows.Database;
using GameLibrary.OnLine.Analytics.Addons.Interfaces;
using GameLibrary.OnLine.Time.Addons;
using GameLibrary.OnLine.Time.SaveGame.Data;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class CoreTests
    {
        [Fact]
        public void SplashLoadsTheUserAndTheGarageBehindTheLoadingWindowThenWelcomes()
        {
            GameRun l_run = new GameRun();
            // After one frame the loading window is expected; the next `screen` tap expects the
            // welcome screen with the loading window gone.
            Player.Frame();
            string l_loading = l_run.Tap("screen");
            Assert.Contains("UI/A01_PreLoad/LoadingLabel: Loading...", l_loading);
            Assert.Contains("UI/A01_PreLoad/BetaWarningLabel: This is a beta version.", l_loading);
            Assert.Contains("UI/A01_PreLoad/TipText: Tip: ", l_loading);
            Assert.Contains("UI/A01_PreLoad/LoadingScreen: [Loading ", l_loading);

            string l_welcome = l_run.Tap("screen");
            Assert.Contains("UI/C01_WelcomeScreen/TapToStartLabel: Tap to continue", l_welcome);
            Assert.DoesNotContain("A01_PreLoad", l_welcome);
            Assert.True(Object.FindObjectOfType<GarageCameraManager>().SelectionCamera.gameObject.activeSelf);
            ECDS2017Slot l_slot = GameApp.Instance.UserMgr.GetCurrentUser.GetCurrentSlot<ECDS2017Slot>();
            // The load is expected to leave an owned current car and an owned selected zone, and
            // to write user.json into the run's save folder.
            Assert.True(l_slot.CurrentCarData.Owned.StoredValue && l_slot.SelectedZone.Owned.StoredValue);
            Assert.True(File.Exists(Path.Combine(l_run.SaveFolder, "user.json")));
        }

        private static WindowManager Windows
        {
            get
            {
                // GetAddon returns the interface type, so the cast is needed to reach the
                // WindowManager.
                return ((UIBackendAddon)GameApp.Instance.GetAddon<IBackendAddon>(UIBackendAddon.ADDON_TOKEN)).WindowManager;
            }
        }

        [Fact]
        public void SessionsAndPlayedTimeAreCountedSavedAndReadBack()
        {
            GameRun l_run = new GameRun();
            l_run.Tap("wait 2");
            Assert.Equal(1d, GameApp.Instance.GetAddons<IAnalyticsAddon>().Single().GetUserData().TotalSessions);
            // Saving before the restart lets the second run read back the first run's session
            // count and played time.
            GameApp.Instance.RequestSaveGame(null);
            l_run.Restart().Tap("wait 2");
            Assert.Equal(2d, GameApp.Instance.GetAddons<IAnalyticsAddon>().Single().GetUserData().TotalSessions);
            // Two 2-second waits, one in each run, are expected to add up to more than 2 seconds
            // of played time.
            Assert.True(((TimeManagerAddonUserData)GameApp.Instance.UserMgr.GetCurrentUser.GetAddonData(TimeManagerBackendAddon.ADDON_TOKEN)).TotalPlayedTime > 2);
        }

        [Fact]
        public void LoadingWindowShowsANewTipAsTimePasses()
        {
            GameRun l_run = new GameRun();
            l_run.Tap("wait 2");
            // The loading window is reopened after start-up; twenty seconds later its tip text is
            // expected to have changed.
            Windows.ShowLoading(null);
            string l_first = GameObject.Find("UI/A01_PreLoad/TipText").GetComponent<TMPro.TMP_Text>().text;
            l_run.Tap("wait 20");
            Assert.NotEqual(l_first, GameObject.Find("UI/A01_PreLoad/TipText").GetComponent<TMPro.TMP_Text>().text);
        }

        [Fact]
        public void DialogVariantsShowTheirTextsAndRaiseEachButtonsEvent()
        {
            GameRun l_run = new GameRun();
            l_run.Tap("wait 2");
            // Each listener adds a different power of ten: 1 + 10 gives 11 after the first
            // variant, and + 100 + 1000 gives 1111, which shows that every handler fired exactly
            // once.
            int l_clicks = 0;
            DialogPopupVariant1WindowViewConfiguration l_one = ScriptableObject.CreateInstance<DialogPopupVariant1WindowViewConfiguration>();
            l_one.Title = "Title";
            l_one.Message = "Red message";
            // A red message is expected in MessageRedLabel, with no MessageLabel line at all.
            l_one.IsMessageRed = true;
            l_one.ButtonText = "Go";
            l_one.OnButtonClickEvent.AddListener(() => l_clicks += 1);
            l_one.OnCloseButtonClickEvent.AddListener(() => l_clicks += 10);
            Windows.NavigateTo(WindowId.DialogPopup, l_one, NavigationActionPriority.ExecuteIfReady);
            // The handler taps call the popup's click handlers by name instead of clicking
            // buttons.
            string l_shown = l_run.Tap("screen", "UI/DialogPopup Option1ButtonClickEventHandler", "UI/DialogPopup CloseButtonClickEventHandler");
            Assert.Contains("UI/DialogPopup/TitleLabel: Title", l_shown);
            Assert.Contains("UI/DialogPopup/MessageRedLabel: Red message", l_shown);
            Assert.DoesNotContain("UI/DialogPopup/MessageLabel:", l_shown);
            Assert.Contains("UI/DialogPopup/Option1GO/Option1OrangeButtonLabel: Go", l_shown);
            Assert.Equal(11, l_clicks);

            DialogPopupVariant2WindowViewConfiguration l_two = ScriptableObject.CreateInstance<DialogPopupVariant2WindowViewConfiguration>();
            l_two.Title = "Two";
            l_two.IsTitleRed = true;
            l_two.SubTitle = "Sub";
            l_two.NormalButtonText = "Normal";
            l_two.OrangeButtonText = "Orange";
            l_two.OnNormalButtonClickEvent.AddListener(() => l_clicks += 100);
            l_two.OnOrangeButtonClickEvent.AddListener(() => l_clicks += 1000);
            Windows.NavigateTo(WindowId.DialogPopup, l_two, NavigationActionPriority.ExecuteIfReady);
            l_shown = l_run.Tap("screen", "UI/DialogPopup Option2NormalButtonClickEventHandler", "UI/DialogPopup Option2OrangeButtonClickEventHandler");
            Assert.Contains("UI/DialogPopup/TitleRedLabel: Two", l_shown);
            Assert.Contains("UI/DialogPopup/SubTitleLabel: Sub", l_shown);
            Assert.Contains("UI/DialogPopup/Option2GO/Option2NormalButtonLabel: Normal", l_shown);
            Assert.Contains("UI/DialogPopup/Option2GO/Option2OrangeButtonLabel: Orange", l_shown);
            // Reusing the popup for the second variant is expected to hide the first variant's
            // option group.
            Assert.DoesNotContain("Option1", l_shown);
            Assert.Equal(1111, l_clicks);
        }

        [Fact]
        public void QuitDialogNoClosesOnlyThePopupAndYesQuits()
        {
            GameRun l_run = new GameRun();
            string l_shown = l_run.Tap("wait 2", "click UI/QuitButton", "screen");
            Assert.Contains("UI/DialogPopup/TitleLabel: Exit game", l_shown);
            Assert.Contains("UI/DialogPopup/Option3GO/Option3LeftButtonLabel: Yes", l_shown);
            Assert.Contains("UI/DialogPopup/Option3GO/Option3RightButtonLabel: No", l_shown);
            // The right button (No) is expected to close only the popup, leaving the welcome
            // screen and not quitting.
            string l_closed = l_run.Tap("UI/DialogPopup Option3RightButtonClickEventHandler", "screen");
            Assert.DoesNotContain("DialogPopup", l_closed);
            Assert.Contains("UI/C01_WelcomeScreen/TapToStartLabel", l_closed);
            Assert.False(Player.IsQuitting);
            l_run.Tap("click UI/QuitButton", "UI/DialogPopup Option3LeftButtonClickEventHandler");
            Assert.True(Player.IsQuitting);
        }

        [Fact]
        public void ShopOpensOnTheConfiguredTabAndSwitchesTabs()
        {
            GameRun l_run = new GameRun();
            l_run.Tap("wait 2");
            CurrencyPopupWindowConfiguration l_hard = ScriptableObject.CreateInstance<CurrencyPopupWindowConfiguration>();
            l_hard.ShowHard = true;
            Windows.NavigateTo(WindowId.B09_CurrencyShop, l_hard, NavigationActionPriority.ExecuteIfReady);
            // Opening on the hard tab makes the gold tab button non-interactable, so the player
            // reports the click instead of performing it.
            Assert.Contains("[player] UI/B09_CurrencyShop/GoldCurrencyButton is not interactable", l_run.Tap("click UI/B09_CurrencyShop/GoldCurrencyButton"));
            Assert.True(GameObject.Find("UI/B09_CurrencyShop/GoldParentGO") != null && GameObject.Find("UI/B09_CurrencyShop/SoftParentGO") == null);
            l_run.Tap("click UI/B09_CurrencyShop/SoftCurrencyButton");
            // Switching to the soft tab swaps the visible group and re-enables the gold button.
            Assert.True(GameObject.Find("UI/B09_CurrencyShop/SoftParentGO") != null && GameObject.Find("UI/B09_CurrencyShop/GoldParentGO") == null);
            Assert.True(GameObject.Find("UI/B09_CurrencyShop/GoldCurrencyButton").GetComponent<Button>().interactable);
        }

        [Fact]
        public void WindowManagerKeepsABackStackAndForegroundsTheScreenUnderAClosedPopup()
        {
            GameRun l_run = new GameRun();
            // Continuing from the welcome screen and calling the garage's right-arrow handler
            // leaves the garage as the current screen.
            l_run.Tap("wait 2", "click UI/C01_WelcomeScreen/TapToContinueButton", "UI/C02_Garage OnClickCarRightButtonClick");
            Assert.Equal(WindowId.C02_Garage, Windows.CurrentScreen.WindowId);
            Windows.NavigateTo(WindowId.B13_RateUs, null, NavigationActionPriority.ExecuteIfReady);
            // With two popups open, the most recent one is the current popup.
            Windows.NavigateTo(WindowId.B30_CloudConflict, null, NavigationActionPriority.ExecuteIfReady);
            Assert.Equal(WindowId.B30_CloudConflict, Windows.CurrentPopup.WindowId);
            GameApp.Instance.UserMgr.GetCurrentUser.GetCurrentSlot<ECDS2017Slot>().CurrentCarData.Owned.StoredValue = true;
            // Closing the lower popup while B30 is still open is expected to keep the garage's
            // Next button disabled, even though the car was just marked owned.
            Windows.ClosePopup(WindowId.B13_RateUs, NavigationActionPriority.ExecuteIfReady);
            Button l_next = GameObject.Find("UI/C02_Garage/NextButton").GetComponent<Button>();
            Assert.False(l_next.interactable);
            l_run.Tap("click UI/B30_CloudConflict/CloseButton");
            Assert.Null(Windows.CurrentPopup);
            // Once the last popup closes, the garage comes back to the foreground and Next becomes
            // interactable.
            Assert.True(l_next.interactable);

            // Back returns to the welcome screen and removes the garage object from the scene.
            Windows.Back(false, NavigationActionPriority.ExecuteIfReady);
            Assert.Contains("UI/C01_WelcomeScreen/TapToStartLabel", l_run.Tap("screen"));
            Assert.Null(GameObject.Find("UI/C02_Garage"));
            Windows.NavigateTo(WindowId.C02_Garage, null, NavigationActionPriority.ExecuteIfReady);
            Windows.NavigateTo(WindowId.C01_WelcomeScreen, null, NavigationActionPriority.ExecuteIfReady);
            // Navigating on to the welcome screen is expected to remove the garage object again,
            // not to keep it behind.
            Assert.Equal(WindowId.C01_WelcomeScreen, Windows.CurrentScreen.WindowId);
            Assert.Null(GameObject.Find("UI/C02_Garage"));
        }
    }
}
