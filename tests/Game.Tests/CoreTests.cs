using System.IO;
using DRATAVIO.ECDS2017.GarageCameraSystem;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Core.App;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CoreTests
    {
        [Fact]
        public void SplashLoadsTheUserAndTheGarageBehindTheLoadingWindowThenWelcomes()
        {
            GameRun l_run = new GameRun();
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
            Assert.True(l_slot.CurrentCarData.Owned.StoredValue && l_slot.SelectedZone.Owned.StoredValue);
            Assert.True(File.Exists(Path.Combine(l_run.SaveFolder, "user.json")));
        }
    }
}
