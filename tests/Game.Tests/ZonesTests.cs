/*
 * Tests that drive the game through a scripted GameRun. Each test sends tap commands (clicks,
 * waits, "screen" dumps, handler calls, DriveInto moves) and asserts on the returned text and on
 * live scene and save-slot state. The helpers chain: Garage gets past the welcome screen, Zones
 * walks from the garage through car configuration to zone selection and then runs the caller's
 * taps, and Drive starts free roam with the default zone, which the tests expect to be Downtown.
 * Some tests change car ownership in the current save slot directly and then call
 * UnlockFulfilledZones, so zone ownership catches up with those changes.
 */
using System.Linq;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.ZoneUnlock;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.ZoneUnlock.Implementation;
using DRATAVIO.ECDS2017.SaveGame.Data;
using DRATAVIO.ECDS2017.UI.Windows;
using GameLibrary.Core.App;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ZonesTests
    {
        /// <summary>
        /// Prefix of the zone list entries, with the index appended: selecting ZONES + "1" makes
        /// the drive start in HARBOUR.
        /// </summary>
        private const string ZONES = "UI/A03_ModeSelectionZones/SpawnList/Zone";
        /// <summary>
        /// Spawned starting car in the Downtown scene; "CAR DriveInto Drive/X" moves it into that
        /// zone or trigger.
        /// </summary>
        private const string CAR = "Drive/Downtown/CLASSIC_COUPE(Clone)";

        /// <summary>
        /// Fetched again on every access, so after a Restart it reads the reloaded user's slot.
        /// </summary>
        private static ECDS2017Slot Slot
        {
            get
            {
                return GameApp.Instance.UserMgr.GetCurrentUser.GetCurrentSlot<ECDS2017Slot>();
            }
        }

        /// <summary>
        /// Waits one second, then taps through the welcome screen, so the run is left on the
        /// garage.
        /// </summary>
        private static GameRun Garage()
        {
            GameRun l_run = new GameRun();
            l_run.Tap("wait 1", "click UI/C01_WelcomeScreen/TapToContinueButton");
            return l_run;
        }

        /// <summary>
        /// From the garage through the car configuration to the zone selection, then the taps.
        /// </summary>
        private static string Zones(GameRun _run, params string[] _taps)
        {
            // Both Next buttons are pressed in this order. The first Tap's output is discarded, so
            // only the caller's taps come back as text.
            _run.Tap("click UI/C02_Garage/NextButton", "click UI/C03_CarConfig/NextButton");
            return _run.Tap(_taps);
        }

        private static GameRun Drive()
        {
            GameRun l_run = Garage();
            // Clicks Next without picking a zone, and the three-second wait lets the action phase
            // load.
            Zones(l_run, "click UI/A03_ModeSelectionZones/NextButton", "wait 3");
            return l_run;
        }

        [Fact]
        public void EachRequirementKindCountsOwnedCarsAndAZoneUnlocksOnlyWhenAllItsRequirementsHold()
        {
            GameRun l_run = new GameRun();
            // Stays on the welcome screen; the requirements are read from the save slot, not from
            // any UI.
            l_run.Tap("wait 1");
            Requirement[] l_kinds = { new TotalOwnedCarCountRequirement { Count = 2 }, new TotalOwnedClassicCarCountRequirement { Count = 1 }, new TotalOwnedLightWeightCarCountRequirement { Count = 1 }, new TotalOwnedSportCarCountRequirement { Count = 1 }, new TotalOwnedHyperCarCountRequirement { Count = 1 }, new TotalOwnedOffRoadCarCountRequirement { Count = 1 }, new OwnSpecificCarRequirement { CarType = CarType.SPORT_GT } };
            // At the start only the classic count holds, because the one owned car is the classic
            // coupe.
            Assert.Equal(new[] { false, true, false, false, false, false, false }, l_kinds.Select(_r => _r.IsFullFilled()));
            // Display format is owned/required, so one owned car against Count 2 gives "1/2".
            Assert.Equal("1/2", l_kinds[0].GetDisplayString());

            // Owning SPORT_GT as a second car satisfies the total count of 2, the sport count and
            // the specific-car requirement.
            Slot.GetCarData(CarType.SPORT_GT).Owned.StoredValue = true;
            Slot.UnlockFulfilledZones();
            Assert.Equal(new[] { true, true, false, true, false, false, true }, l_kinds.Select(_r => _r.IsFullFilled()));
            // Neither zone has all its requirements met yet, so UnlockFulfilledZones must leave
            // both locked.
            Assert.False(Slot.GetZoneData(ZoneType.HARBOUR).Owned.StoredValue || Slot.GetZoneData(ZoneType.CANYON_EXPANSION).Owned.StoredValue);

            // The off-road truck satisfies the off-road count, so CANYON_EXPANSION unlocks while
            // HARBOUR stays locked.
            Slot.GetCarData(CarType.OFFROAD_TRUCK).Owned.StoredValue = true;
            Slot.UnlockFulfilledZones();
            Assert.True(l_kinds[5].IsFullFilled());
            Assert.True(Slot.GetZoneData(ZoneType.CANYON_EXPANSION).Owned.StoredValue);
            Assert.False(Slot.GetZoneData(ZoneType.HARBOUR).Owned.StoredValue);
            // Exactly one matching line must appear in the whole run output: the unlock is logged
            // once, with id 2, as an expansion.
            Assert.Single(l_run.Output.Split('\n'), _l => _l.StartsWith("[analytics] zone_unlocked zone_id=2 zone_name=CANYON_EXPANSION zone_or_expansion=expansion"));
        }

        [Fact]
        public void ZoneListShowsLocksSavesTheSelectionAndNextDrivesThere()
        {
            GameRun l_run = Garage();
            // Funds the hard-currency purchase made in the next step.
            GameApp.Instance.UserMgr.GetCurrentUser.Wallet.EarnOfCurrency(ECDS2017Wallet.HARD_CURRENCY, 40);
            // Steps right and buys a car with soft currency, then steps right again and buys one
            // with hard currency. These purchases are expected to unlock HARBOUR as a zone rather
            // than an expansion.
            string l_bought = l_run.Tap("UI/C02_Garage OnClickCarRightButtonClick", "click UI/C02_Garage/PurchaseSOFT_CURRENCY", "UI/C02_Garage OnClickCarRightButtonClick", "click UI/C02_Garage/PurchaseHARD_CURRENCY");
            Assert.Contains("[analytics] zone_unlocked zone_id=1 zone_name=HARBOUR zone_or_expansion=zone", l_bought);

            // Selects entry 2 and then entry 1, so the screen dump must show only the later
            // selection.
            string l_zones = Zones(l_run, ZONES + "2 Select", ZONES + "1 Select", "screen");
            Assert.DoesNotContain(ZONES + "1/lockedContainerGO", l_zones);
            // Entry 2 is still locked; its first requirement reads 0/1 and has no check mark
            // anywhere on screen, while its second requirement is checked.
            Assert.Contains(ZONES + "2/lockedContainerGO/requirement1Go/lbrequeriment1RequerimentValue: 0/1", l_zones);
            Assert.DoesNotContain("requeriment1Check", l_zones);
            Assert.Contains(ZONES + "2/lockedContainerGO/requirement2Go/requeriment2Check: [Check]", l_zones);
            Assert.Contains(ZONES + "1/spForegroundSelected: [Selected]", l_zones);
            Assert.DoesNotContain("0/spForegroundSelected", l_zones);
            Assert.DoesNotContain("2/spForegroundSelected", l_zones);

            string l_drive = l_run.Tap("click UI/A03_ModeSelectionZones/NextButton", "wait 3");
            // The last car bought becomes the driven car: vehicle_id=2, SPORT_GT.
            Assert.Contains("[analytics] game_start vehicle_id=2 upgrade_power=1 upgrade_control=1 upgrade_brakes=1 zone=HARBOUR", l_drive);
            Assert.Contains("[car] SPORT_GT(Clone) enters Harbour", l_drive);
            Assert.Contains("[analytics] zone_changed vehicle_id=2 upgrade_power=1 upgrade_control=1 upgrade_brakes=1 zone=HARBOUR zone_from=DOWNTOWN", l_drive);
            // Reloads the game to show that the selected zone was saved.
            l_run.Restart().Tap("wait 1");
            Assert.Equal(ZoneType.HARBOUR, Slot.SelectedZone.ZoneType);
        }

        [Fact]
        public void LockedAndOffRoadZonesShowTheirPopupsWhileTheCarIsInThemAndZoneChangesOnlyOnARealChange()
        {
            GameRun l_run = Drive();
            // HARBOUR is still locked in this run, so entering it opens the locked-zone popup
            // rather than changing zones.
            string l_locked = l_run.Tap(CAR + " DriveInto Drive/Harbour", "screen");
            Assert.Contains("UI/B38_InGameZoneLocked/ZoneNameLabel: Harbour", l_locked);
            Assert.Contains("UI/B38_InGameZoneLocked/ZoneLogoImage: [Logo HARBOUR]", l_locked);
            // Its single requisite shows one of two lightweight cars owned.
            Assert.Contains("UI/B38_InGameZoneLocked/RequisitesParent/Requisite(Clone)/lbrequeriment1RequerimentValue: 1/2", l_locked);
            Assert.Contains("UI/B38_InGameZoneLocked/RequisitesParent/Requisite(Clone)/spRequeriment1Icon: [Class LIGHTWEIGHT]", l_locked);
            Assert.Equal(Color.gray, GameObject.Find("UI/B38_InGameZoneLocked").GetComponent<B38_InGameZoneLockedWindowViewController>().ZoneBackgroundImage.color);
            string l_back = l_run.Tap(CAR + " DriveInto Drive/Downtown", "screen");
            Assert.DoesNotContain("B38_InGameZoneLocked", l_back);
            // Entering a locked zone and driving back log no zone_changed, since the current zone
            // never changed.
            Assert.DoesNotContain("zone_changed", l_locked + l_back);

            Slot.GetCarData(CarType.SPORT_GT).Owned.StoredValue = true;
            Slot.GetCarData(CarType.OFFROAD_TRUCK).Owned.StoredValue = true;
            Slot.UnlockFulfilledZones();
            // Canyon is now unlocked and the zone change is logged, but the classic coupe is not
            // off-road, so the invalid-vehicle popup shows.
            string l_offRoad = l_run.Tap(CAR + " DriveInto Drive/Canyon", "screen");
            Assert.Contains("UI/B39_InGameInvalidVehicle/MsgLabel: You need an off-road vehicle", l_offRoad);
            Assert.Contains("[analytics] zone_changed vehicle_id=0 upgrade_power=1 upgrade_control=1 upgrade_brakes=1 zone=CANYON_EXPANSION zone_from=DOWNTOWN", l_offRoad);
            // Leaving the canyon hides that popup.
            Assert.DoesNotContain("B39_InGameInvalidVehicle", l_run.Tap(CAR + " DriveInto Drive/Downtown", "screen"));
        }

        [Fact]
        public void MapShowsTheCurrentZoneWithABannerWhileTheGameIsPaused()
        {
            GameRun l_run = Drive();
            // Opening the map shows a bottom banner ad and the Downtown label, icon and map, and
            // pauses time.
            string l_map = l_run.Tap("click UI/C06_ActionPhase/MapButton", "screen");
            Assert.Contains("[ads] banner show bottom", l_map);
            Assert.Contains("UI/B06_ActionPhaseMap/AreaLabel: Downtown", l_map);
            Assert.Contains("UI/B06_ActionPhaseMap/AreaIcon: [Icon DOWNTOWN]", l_map);
            Assert.Contains("UI/B06_ActionPhaseMap/Map: [Map DOWNTOWN]", l_map);
            Assert.Equal(0f, Time.timeScale);
            // Continue destroys the banner and restores normal time scale.
            Assert.Contains("[ads] banner destroy", l_run.Tap("click UI/B06_ActionPhaseMap/ContinueButton"));
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void PausePausesUntilContinueOpensTheRewardsWhenAskedAndItsGarageButtonLoadsTheGarage()
        {
            GameRun l_run = Drive();
            Assert.Contains("UI/B04_ActionPhasePause/PauseTitleLabel: Pause", l_run.Tap("click UI/C06_ActionPhase/PauseButton", "screen"));
            Assert.Equal(0f, Time.timeScale);
            l_run.Tap("click UI/B04_ActionPhasePause/ContinueButton");
            Assert.Equal(1f, Time.timeScale);

            // Driving into the reward spawn point and tapping the notification opens rewards on
            // top of the pause window, and time stays stopped.
            string l_rewards = l_run.Tap(CAR + " DriveInto Drive/RewardSpawnPoint112", "click UI/C06_ActionPhase/RewardNotificationGO", "screen");
            Assert.Contains("UI/B04_ActionPhasePause/PauseTitleLabel: Pause", l_rewards);
            Assert.Contains("UI/B01_Rewards/FreeRoam/ItemList/RewardItem0/HaveParent/UnlockButton/UnlockLabel: Unlock", l_rewards);
            Assert.Equal(0f, Time.timeScale);
            // Both windows must be closed, rewards first, before time resumes.
            l_run.Tap("click UI/B01_Rewards/CloseButton", "click UI/B04_ActionPhasePause/ContinueButton");
            Assert.Equal(1f, Time.timeScale);

            l_run.Tap("click UI/C06_ActionPhase/PauseButton");
            // Invokes the garage button's onClick listeners directly instead of through a click
            // command.
            GameObject.Find("UI/B04_ActionPhasePause/GarageButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            // Two dumps catch both the preload screen and the garage that follows it.
            string l_garage = l_run.Tap("screen", "screen");
            Assert.Contains("[analytics] exit_free_roam vehicle_id=0 upgrade_power=1 upgrade_control=1 upgrade_brakes=1 zone=DOWNTOWN", l_run.Output);
            Assert.Contains("UI/A01_PreLoad/LoadingLabel: Loading...", l_garage);
            Assert.Contains("UI/C02_Garage/carNameLabel: Classic Coupe", l_garage);
            // The Drive scene root is gone after the garage loads, and time scale is back to 1.
            Assert.Null(GameObject.Find("Drive"));
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void ActionPhaseShowsTheSettingsUnitsDrivesTheSpawnedCarAndCountsAPickedUpCrate()
        {
            GameRun l_run = Garage();
            // Calling the speed-display handler once in settings is what makes the HUD show mph
            // later.
            l_run.Tap("click UI/C02_Garage/SettingsButton", "UI/B07_Configuration ChangeSpeedDisplayHandler", "click UI/B07_Configuration/CloseButton");
            string l_hud = Zones(l_run, "click UI/A03_ModeSelectionZones/NextButton", "wait 3", "screen", "click UI/C06_ActionPhase/CameraButton", "click UI/C06_ActionPhase/RepairButton");
            Assert.Contains("UI/C06_ActionPhase/SpeedUnitsLabel: mph", l_hud);
            Assert.Contains("[dashboard] car CLASSIC_COUPE(Clone)", l_hud);
            // The dashboard inputs must drive the spawned car's own controller instance.
            Assert.Same(GameObject.Find(CAR).GetComponent<RCC_CarControllerV3>(), Object.FindObjectOfType<RCC_DashboardInputs>().carController);
            Assert.Contains("[camera] FPS", l_hud);
            Assert.Contains("[car] CLASSIC_COUPE(Clone) repaired", l_hud);

            // Picking up the crate at that spawn point raises the reward count label to 1.
            Assert.Contains("UI/C06_ActionPhase/RewardNotificationGO/RewardNotificationCountLabel: 1", l_run.Tap(CAR + " DriveInto Drive/RewardSpawnPoint112", "screen"));
        }
    }
}
