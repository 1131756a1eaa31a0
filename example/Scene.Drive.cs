/*
 * Builds the windows around the drive level and registers the level's own builder. The
 * zone-selection screen lists SpawnLocations. Its Next button first fires the game-start
 * analytics, then opens the loading window with a configuration that loads DRIVE_LEVEL and then
 * opens the action-phase screen. The action-phase, pause, map and zone-locked windows follow, and
 * BuildDriveLevel later makes the level objects from Cars and SpawnLocations. It reads the fields
 * set by BuildAssets and GarageReturnLoader from BuildGarage, so both must run first.
 */
using System.Linq;
using DRATAVIO.ECDS2017.Analytics;
using DRATAVIO.ECDS2017.Gameplay;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.RepositionPlayerTool;
using DRATAVIO.ECDS2017.UI.Windows;
using DRATAVIO.ECDS2017.UI.Windows.Components.A03_ModeSelectionZones;
using DRATAVIO.ECDS2017.UI.Windows.Components.B38_InGameZoneLocked;
using GameLibrary.Core.App.Utils;
using GameLibrary.Core.UI.Input.Model.Navigation;
using GameLibrary.Core.UI.Windows.Database;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scene
    {
        /// <summary>
        /// The drive loader and the RegisterLevel call both use this constant, so they always refer
        /// to the same level index.
        /// </summary>
        public const int DRIVE_LEVEL = 2;

        /// <summary>
        /// The zone selection, whose Next button loads the drive level; the action-phase screen
        /// with its pause, map and zone-locked popups; the drive level.
        /// </summary>
        static partial void BuildDrive()
        {
            A03_ModeSelectionZonesWindowViewController l_zones = AddWindow<A03_ModeSelectionZonesWindowViewController>(WindowId.A03_ModeSelectionZones);
            // Uses the same list pattern as the other screens: the list's own transform parents
            // the items, and an inactive "Zone" child is the item template.
            l_zones.SpawnList = AddChild(l_zones.gameObject, "SpawnList").AddComponent<SpawnLocationList>();
            l_zones.SpawnList.SpawnLocations = SpawnLocations;
            l_zones.SpawnList.ItemsParent = l_zones.SpawnList.transform;
            l_zones.SpawnList.ItemPrefab = AddChild(l_zones.SpawnList.gameObject, "Zone");
            l_zones.SpawnList.ItemPrefab.SetActive(false);
            SpawnLocationProxy l_zone = l_zones.SpawnList.ItemPrefab.AddComponent<SpawnLocationProxy>();
            l_zone.AvailableCars = Cars;
            l_zone.AvailableCarClasses = CarClasses;
            Fill(l_zone);
            // These lines dereference members of the zone template that this method never assigns,
            // so they must stay after Fill.
            l_zone.spForegroundSelected.sprite = Sprite("Selected");
            // The locked container receives the header and both requirement objects. Each
            // requirement object then receives its header, icon, value label and check mark. Check
            // returns its Image so it can be passed inline.
            Under(l_zone.lockedContainerGO, l_zone.ZoneLockedHeaderLabel, l_zone.requirement1Go.transform, l_zone.requirement2Go.transform);
            Under(l_zone.requirement1Go, l_zone.lbrequeriment1Header, l_zone.spRequeriment1Icon, l_zone.lbrequeriment1RequerimentValue, Check(l_zone.requeriment1Check));
            Under(l_zone.requirement2Go, l_zone.lbrequeriment2Header, l_zone.spRequeriment2Icon, l_zone.lbrequeriment2RequerimentValue, Check(l_zone.requeriment2Check));
            A01_PreLoadWindowViewConfiguration l_loadDrive = Asset<A01_PreLoadWindowViewConfiguration>("LoadDrive");
            // The drive's loading configuration sets LoadSubstances4Level and points to a loader
            // under UIRoot for DRIVE_LEVEL that ends on the action-phase screen.
            l_loadDrive.LoadSubstances4Level = true;
            l_loadDrive.NextLevelLoader = AddChild(UIRoot, "DriveLevelLoader").AddComponent<WaitForNextLevel>();
            l_loadDrive.NextLevelLoader.LevelIndex = DRIVE_LEVEL;
            l_loadDrive.NextLevelLoader.NextWindow = WindowId.C06_ActionPhase;
            l_zones.GameStartAnalytics = l_zones.NextButton.gameObject.AddComponent<GameStartFireAnalytics>();
            // UnityEvent listeners run in the order they were added, so a click fires the
            // game-start analytics before the navigation to A01_PreLoad added below.
            l_zones.NextButton.onClick.AddListener(l_zones.GameStartAnalytics.OnClick);
            InputWindowNavigation l_drive = l_zones.NextButton.gameObject.AddComponent<InputWindowNavigation>();
            l_drive.Target = WindowId.A01_PreLoad;
            l_drive.WindowConfiguration = l_loadDrive;
            l_zones.NextButton.onClick.AddListener(l_drive.Navigate);
            Under(l_zones.NextButton.gameObject, l_zones.NextButtonLabel);
            Under(AddNavigationButton(l_zones.gameObject, "RewardsButton", WindowId.B01_Rewards).gameObject, l_zones.RewardsButtonLabel);

            C06_ActionPhaseWindowViewController l_hud = AddWindow<C06_ActionPhaseWindowViewController>(WindowId.C06_ActionPhase);
            l_hud.DashboardInputs = AddChild(l_hud.gameObject, "Dashboard").AddComponent<RCC_DashboardInputs>();
            AddNavigationButton(l_hud.gameObject, "PauseButton", WindowId.B04_ActionPhasePause);
            AddNavigationButton(l_hud.gameObject, "MapButton", WindowId.B06_ActionPhaseMap);
            AddChild(l_hud.gameObject, "CameraButton").AddComponent<Button>().onClick.AddListener(l_hud.ChangeCamera);
            AddChild(l_hud.gameObject, "RepairButton").AddComponent<Button>().onClick.AddListener(l_hud.RepairCar);
            // This separate pause configuration has AutoOpenRewards set. Tapping the reward
            // notification opens the pause window with it.
            B04_ActionPhasePauseWindowViewConfiguration l_openRewards = Asset<B04_ActionPhasePauseWindowViewConfiguration>("PauseOpenRewards");
            l_openRewards.AutoOpenRewards = true;
            InputWindowNavigation l_rewards = l_hud.RewardNotificationGO.AddComponent<InputWindowNavigation>();
            l_rewards.Target = WindowId.B04_ActionPhasePause;
            l_rewards.WindowConfiguration = l_openRewards;
            l_hud.RewardNotificationGO.AddComponent<Button>().onClick.AddListener(l_rewards.Navigate);
            Under(l_hud.RewardNotificationGO, l_hud.RewardNotificationCountLabel);
            Under(l_hud.InventoryFullParent, l_hud.InventoryFullLabel);
            l_hud.RewardNotificationGO.SetActive(false);
            l_hud.InventoryFullParent.SetActive(false);
            l_hud.BoxMaterials = new[] { CrateMaterial };

            B04_ActionPhasePauseWindowViewController l_pause = AddWindow<B04_ActionPhasePauseWindowViewController>(WindowId.B04_ActionPhasePause);
            l_pause.LoadingConfiguration = Asset<A01_PreLoadWindowViewConfiguration>("LoadGarageFromDrive");
            l_pause.LoadingConfiguration.LoadSubstances4Level = true;
            // This copies the current value of GarageReturnLoader, so BuildGarage must have set it
            // beforehand or this field stays null.
            l_pause.GarageLevelLoader = GarageReturnLoader;
            Button l_garage = AddChild(l_pause.gameObject, "GarageButton").AddComponent<Button>();
            // The exit-free-roam analytics listener is added before the window's garage handler,
            // so it fires first on each click.
            l_garage.onClick.AddListener(l_garage.gameObject.AddComponent<ExitFreeRoamFireAnalytics>().OnClick);
            l_garage.onClick.AddListener(l_pause.OnGarageClickEventHandler);
            Under(l_garage.gameObject, l_pause.GarageButtonLabel);
            Under(AddNavigationButton(l_pause.gameObject, "ContinueButton", WindowId.NONE).gameObject, l_pause.ContinueButtonLabel);
            Under(AddNavigationButton(l_pause.gameObject, "RewardsButton", WindowId.B01_Rewards).gameObject, l_pause.RewardButtonLabel);

            B06_ActionPhaseMapWindowViewController l_map = AddWindow<B06_ActionPhaseMapWindowViewController>(WindowId.B06_ActionPhaseMap);
            l_map.SpawnLocations = SpawnLocations;
            Under(AddNavigationButton(l_map.gameObject, "ContinueButton", WindowId.NONE).gameObject, l_map.ContinueButtonLabel);

            B38_InGameZoneLockedWindowViewController l_locked = AddWindow<B38_InGameZoneLockedWindowViewController>(WindowId.B38_InGameZoneLocked);
            // An inactive holder keeps the requirement template from showing; the window only
            // receives it as RequisitePrefab.
            GameObject l_prefabs = AddChild(l_locked.gameObject, "Prefabs");
            l_prefabs.SetActive(false);
            l_locked.RequisitePrefab = AddChild(l_prefabs, "Requisite");
            InGameUnlockRequirement l_requisite = l_locked.RequisitePrefab.AddComponent<InGameUnlockRequirement>();
            l_requisite.AvailableCars = Cars;
            l_requisite.AvailableCarClasses = CarClasses;
            Fill(l_requisite);
            Check(l_requisite.requeriment1Check);

            // BuildDriveLevel is handed to Player under DRIVE_LEVEL rather than called now, so no
            // level objects are created during BuildDrive.
            Player.RegisterLevel(DRIVE_LEVEL, BuildDriveLevel);

            // Local helper: adds an Image with the "Check" sprite to the given object and returns
            // that Image.
            Image Check(GameObject _check)
            {
                Image l_mark = _check.AddComponent<Image>();
                l_mark.sprite = Sprite("Check");
                return l_mark;
            }
        }

        /// <summary>
        /// The drive: the car loader with a model per car, the camera, one area per zone (the
        /// harbour locked at first, the canyon off-road only) and the crates.
        /// </summary>
        private static void BuildDriveLevel()
        {
            // The level root stays inactive until every child is made, so components added below
            // are not awakened with half-set fields; it is switched on at the end.
            GameObject l_level = new GameObject("Drive");
            l_level.SetActive(false);
            // The car models sit under an inactive container and serve as the loader's prefabs.
            // There is one per Cars.Cars entry, in the same order, each named after its CarInfo
            // object.
            GameObject l_models = AddChild(l_level, "CarModels");
            l_models.SetActive(false);
            CarLoader l_loader = AddChild(l_level, "CarLoader").AddComponent<CarLoader>();
            l_loader.CarPrefabs = Cars.Cars.Select(_car =>
            {
                GameObject l_car = AddChild(l_models, _car.name);
                l_car.AddComponent<BoxCollider>();
                l_car.AddComponent<RCC_CarControllerV3>();
                l_car.AddComponent<AxesRepositionCarBehaviour>();
                return l_car;
            }).ToArray();
            l_loader.RCCCameraTarget = AddChild(l_level, "Camera").AddComponent<RCC_Camera>();
            // Creates one trigger area per spawn location, named after its LocationName and tagged
            // with its zone. Each area gets its own zone-locked configuration, whose asset name is
            // "Locked" plus the location object's name. The area transforms become the loader's
            // spawn points, in SpawnLocations order.
            l_loader.SpawnPoints = SpawnLocations.Locations.Select(_location =>
            {
                GameObject l_area = AddChild(l_level, _location.LocationName);
                l_area.AddComponent<BoxCollider>().isTrigger = true;
                l_area.AddComponent<SetZoneOnSlot>().ZoneType = _location.ZoneId;
                ZoneArea l_zoneArea = l_area.AddComponent<ZoneArea>();
                l_zoneArea.LockedConfiguration = Asset<B38_InGameZoneLockedWindowConfiguration>("Locked" + _location.name);
                l_zoneArea.LockedConfiguration.Location = _location;
                // Only the CANYON_EXPANSION area gets the "OffRoadOnly" invalid-vehicle
                // configuration; the other areas leave it unset.
                if (_location.ZoneId == ZoneType.CANYON_EXPANSION)
                {
                    l_zoneArea.InvalidVehicleConfiguration = Asset<B39_InGameInvalidVehicleWindowConfiguration>("OffRoadOnly");
                }
                return l_area.transform;
            }).ToArray();
            AddRewardSpawnPoints(l_level);
            l_level.SetActive(true);
        }
    }
}
