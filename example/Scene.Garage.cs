/*
 * Builds the garage flow. The splash holds a disabled user loader with the starting car, zone and
 * currencies, plus two loaders for GARAGE_LEVEL. One is used at startup; the other,
 * GarageReturnLoader, returns from the drive and opens the garage screen. The loading window step
 * registers BuildGarageLevel with Player. The garage window lists Cars and has three purchase
 * buttons that each fire analytics and then open a shared confirmation configuration. The settings
 * window and a persistent audio manager come last.
 */
using System.Linq;
using DRATAVIO.ECDS2017.Analytics;
using DRATAVIO.ECDS2017.Audio.ManagerAudio;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.MaterialTools;
using DRATAVIO.ECDS2017.GarageCameraSystem;
using DRATAVIO.ECDS2017.UI.Garage;
using DRATAVIO.ECDS2017.UI.Windows;
using DRATAVIO.ECDS2017.UI.Windows.Component;
using DRATAVIO.ECDS2017.UI.Windows.Components.C02_Garage;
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
        /// This index is passed to Player.RegisterLevel and to each loader made by AddLevelLoader,
        /// so the garage loaders and the registered builder refer to the same level.
        /// </summary>
        public const int GARAGE_LEVEL = 1;

        /// <summary>
        /// Loads the garage again and then opens the garage screen.
        /// </summary>
        public static WaitForNextLevel GarageReturnLoader;
        /// <summary>
        /// This asset is shared by all three purchase buttons; each button's confirmation
        /// navigation uses it, with FreeCamera set to false.
        /// </summary>
        public static C04_CarPurchaseConfirmationWindowConfiguration CarPurchaseConfirmation;

        /// <summary>
        /// The splash with the user loader and the garage loader, the loading window, the garage
        /// level, the welcome, garage, car-purchase and settings windows, and the audio manager.
        /// </summary>
        static partial void BuildGarage()
        {
            A00_SplashWindowViewController l_splash = AddWindow<A00_SplashWindowViewController>(WindowId.A00_Splash);
            l_splash.NextWindow = WindowId.C01_WelcomeScreen;
            l_splash.userLoader = AddChild(l_splash.gameObject, "UserLoader").AddComponent<UserLoader>();
            // The user loader is disabled on creation, so Unity will not call its OnEnable or
            // Update until something enables it.
            l_splash.userLoader.enabled = false;
            l_splash.userLoader.Cars = Cars;
            l_splash.userLoader.StockCar = CarType.CLASSIC_COUPE;
            l_splash.userLoader.FreeZone = ZoneType.DOWNTOWN;
            // The values handed to the user loader are the CLASSIC_COUPE as stock car, DOWNTOWN as
            // free zone, 1500 soft currency and 10 hard currency.
            l_splash.userLoader.InitialSoftCurrency = 1500;
            l_splash.userLoader.InitialHardCurrency = 10;
            l_splash.LoadGarageConfiguration = Asset<A01_PreLoadWindowViewConfiguration>("LoadGarage");
            l_splash.LoadGarageConfiguration.LoadSubstances4Level = true;
            // Both loaders load GARAGE_LEVEL. The startup loader opens no window afterwards
            // (NONE), while the return loader opens C02_Garage; BuildDrive reads the return loader
            // for its pause window.
            l_splash.GarageLevelLoader = AddLevelLoader("GarageLevelLoader", WindowId.NONE);
            GarageReturnLoader = AddLevelLoader("GarageReturnLoader", WindowId.C02_Garage);

            A01_PreLoadWindowViewController l_loading = AddWindow<A01_PreLoadWindowViewController>(WindowId.A01_PreLoad);
            // Two textures, named for the garage load and the city load, in that order.
            l_loading.Screens = new[] { new Texture2D { name = "Loading Garage" }, new Texture2D { name = "Loading City" } };
            l_loading.SubstanceLoader = AddChild(l_loading.gameObject, "SubstanceLoader").AddComponent<SubstanceLoader>();
            Player.RegisterLevel(GARAGE_LEVEL, BuildGarageLevel);

            // The welcome screen's only wiring is a tap button that navigates to the garage
            // window.
            AddNavigationButton(AddWindow<C01_WelcomeScreenWindowViewController>(WindowId.C01_WelcomeScreen).gameObject, "TapToContinueButton", WindowId.C02_Garage);

            C02_GarageWindowViewController l_garage = AddWindow<C02_GarageWindowViewController>(WindowId.C02_Garage);
            l_garage.CarClasses = CarClasses;
            // The car list follows the same pattern: its transform parents the items, and an
            // inactive "Car" child with a filled CarInfoProxy is the template.
            l_garage.CarList = AddChild(l_garage.gameObject, "CarList").AddComponent<CarInfoList>();
            l_garage.CarList.Cars = Cars;
            l_garage.CarList.ItemsParent = l_garage.CarList.transform;
            l_garage.CarList.ItemPrefab = AddChild(l_garage.CarList.gameObject, "Car");
            l_garage.CarList.ItemPrefab.SetActive(false);
            Fill(l_garage.CarList.ItemPrefab.AddComponent<CarInfoProxy>());
            InputWindowNavigation l_next = l_garage.NextButton.gameObject.AddComponent<InputWindowNavigation>();
            l_next.Target = WindowId.C03_CarConfig;
            l_garage.NextButton.onClick.AddListener(l_next.Navigate);
            AddNavigationButton(l_garage.gameObject, "SettingsButton", WindowId.B07_Configuration);
            AddNavigationButton(l_garage.gameObject, "NewsButton", WindowId.B10_NewsFeed);
            Under(AddNavigationButton(l_garage.gameObject, "RewardButton", WindowId.B01_Rewards), l_garage.RewardButtonLabel);
            CarPurchaseConfirmation = Asset<C04_CarPurchaseConfirmationWindowConfiguration>("CarPurchaseConfirmation");
            CarPurchaseConfirmation.FreeCamera = false;
            // Creates one purchase button per payment method, each a pair of upgrade-parameter
            // type and price type. The child is named from the price type, for example
            // "PurchaseSOFT_CURRENCY". PaymentType takes the first item and the analytics Currency
            // takes the second.
            l_garage.PurchaseButtons = new[] { (CarUpgradeParameterType.SOFT_CURRENCY, PriceType.SOFT_CURRENCY), (CarUpgradeParameterType.HARD_CURRENCY, PriceType.HARD_CURRENCY), (CarUpgradeParameterType.BLUEPRINT, PriceType.BLUEPRINT) }.Select(_way =>
            {
                PurchaseCarButton l_buy = AddChild(l_garage.gameObject, "Purchase" + _way.Item2).AddComponent<PurchaseCarButton>();
                l_buy.PaymentType = _way.Item1;
                Fill(l_buy);
                l_buy.gameObject.AddComponent<Button>().onClick.AddListener(l_buy.OnClick);
                l_buy.OnPurchaseCarEvent.AddListener(l_garage.OnPurchaseCarEventHandler);
                PurchaseCarFireAnalytics l_analytics = l_buy.gameObject.AddComponent<PurchaseCarFireAnalytics>();
                l_analytics.Currency = _way.Item2;
                l_analytics.CurrencyAmount = l_buy.PriceLabel;
                // On a successful purchase the analytics listener runs first and the navigation to
                // C04_CarPurchaseConfirmation second, so the analytics fire before the
                // confirmation opens.
                l_buy.OnPurchaseSuccessEvent.AddListener(l_analytics.OnClick);
                InputWindowNavigation l_confirm = l_buy.gameObject.AddComponent<InputWindowNavigation>();
                l_confirm.Target = WindowId.C04_CarPurchaseConfirmation;
                l_confirm.WindowConfiguration = CarPurchaseConfirmation;
                l_buy.OnPurchaseSuccessEvent.AddListener(l_confirm.Navigate);
                return l_buy;
            }).ToArray();
            // Reads the analytics component back from each button, in PurchaseButtons order.
            // ToArray above makes these the same button objects, not a fresh run of the Select.
            l_garage.PurchaseCarAnalytics = l_garage.PurchaseButtons.Select(_buy => _buy.GetComponent<PurchaseCarFireAnalytics>()).ToArray();

            C04_CarPurchaseConfirmationWindowViewController l_confirmation = AddWindow<C04_CarPurchaseConfirmationWindowViewController>(WindowId.C04_CarPurchaseConfirmation);
            l_confirmation.CarClasses = CarClasses;
            // Reparents the label under the return button with worldPositionStays false, so the
            // label keeps its local position, rotation and scale relative to the new parent.
            l_confirmation.Return2GarageButtonLabel.transform.SetParent(l_confirmation.Return2GarageButton.transform, false);
            InputWindowNavigation l_return = l_confirmation.Return2GarageButton.gameObject.AddComponent<InputWindowNavigation>();
            l_confirmation.Return2GarageButton.onClick.AddListener(l_return.Navigate);

            B07_ConfigurationWindowViewController l_settings = AddWindow<B07_ConfigurationWindowViewController>(WindowId.B07_Configuration);
            // Two languages, English and Spanish, each with a flag sprite named "Flag " plus the
            // enum name, for example "Flag English".
            l_settings.Languages = new[] { SystemLanguage.English, SystemLanguage.Spanish }.Select(_language => new B07_ConfigurationWindowViewController.LanguageDef { Language = _language, Sprite = Sprite("Flag " + _language) }).ToArray();
            l_settings.SaveOnCloudSlider.onValueChanged.AddListener(l_settings.ToggleSaveOnCloudHandler);
            l_settings.EnableNotificationsSlider.onValueChanged.AddListener(l_settings.ToggleEnableNotificationsHandler);
            l_settings.FxVolumeSlider.onValueChanged.AddListener(l_settings.ToggleFxVolumeHandler);
            l_settings.MusicVolumeSlider.onValueChanged.AddListener(l_settings.ToggleMusicVolumeHandler);
            l_settings.EngineVolumeSlider.onValueChanged.AddListener(l_settings.ToggleEngineVolumeHandler);
            AddNavigationButton(l_settings.gameObject, "RateUsButton", WindowId.B13_RateUs);
            AddNavigationButton(l_settings.gameObject, "CloseButton", WindowId.NONE);

            GameObject l_audio = new GameObject("Audio");
            // The audio object stays inactive while its three AudioSource children are attached,
            // so ManagerAudio's Awake and OnEnable run only after FxSource, MusicSource and
            // CarFxSource are set. DontDestroyOnLoad keeps it alive across level loads.
            l_audio.SetActive(false);
            Object.DontDestroyOnLoad(l_audio);
            ManagerAudio l_audioManager = l_audio.AddComponent<ManagerAudio>();
            l_audioManager.FxSource = AddChild(l_audio, "Fx").AddComponent<AudioSource>();
            l_audioManager.MusicSource = AddChild(l_audio, "Music").AddComponent<AudioSource>();
            l_audioManager.CarFxSource = AddChild(l_audio, "CarFx").AddComponent<AudioSource>();
            l_audio.SetActive(true);
        }

        /// <summary>
        /// Makes a WaitForNextLevel under UIRoot that always targets GARAGE_LEVEL and then opens
        /// _nextWindow.
        /// </summary>
        private static WaitForNextLevel AddLevelLoader(string _name, WindowId _nextWindow)
        {
            WaitForNextLevel l_loader = AddChild(UIRoot, _name).AddComponent<WaitForNextLevel>();
            l_loader.LevelIndex = GARAGE_LEVEL;
            l_loader.NextWindow = _nextWindow;
            return l_loader;
        }

        /// <summary>
        /// The garage: its cameras and the car stand with one model per car.
        /// </summary>
        private static void BuildGarageLevel()
        {
            // The garage root stays inactive while its six cameras and the car stand are built,
            // then is switched on at the end.
            GameObject l_garage = new GameObject("Garage");
            l_garage.SetActive(false);
            GarageCameraManager l_cameras = l_garage.AddComponent<GarageCameraManager>();
            l_cameras.SelectionCamera = AddChild(l_garage, "SelectionCamera").AddComponent<Camera>();
            l_cameras.UpgradeCamera = AddChild(l_garage, "UpgradeCamera").AddComponent<Camera>();
            l_cameras.PaintJobCamera = AddChild(l_garage, "PaintJobCamera").AddComponent<Camera>();
            l_cameras.ZoneSelectionCamera = AddChild(l_garage, "ZoneSelectionCamera").AddComponent<Camera>();
            l_cameras.OrbitCamera = AddChild(l_garage, "OrbitCamera").AddComponent<Camera>();
            l_cameras.AnimatedPurchaseCamera = AddChild(l_garage, "AnimatedPurchaseCamera").AddComponent<Camera>();
            GameObject l_stand = AddChild(l_garage, "CarStand");
            GarageStandCarSelector l_selector = l_stand.AddComponent<GarageStandCarSelector>();
            l_selector.CarColors = CarColors;
            // Creates one MeshRenderer per Cars.Cars entry, in that order, each named after its
            // CarInfo object and given its own new Material rather than a shared one.
            l_selector.CarModels = Cars.Cars.Select(_car =>
            {
                Renderer l_model = AddChild(l_stand, _car.name).AddComponent<MeshRenderer>();
                l_model.material = new Material();
                return l_model;
            }).ToArray();
            l_garage.SetActive(true);
        }
    }
}
