/*
 * Runs the car configuration window, which has an upgrade tab and a paint workshop tab and
 * switches the garage camera between them. The window keeps two colours: the colour saved on the
 * current car, and the colour being previewed from the colour list. While these differ, back, next
 * and the upgrade tab each open a confirm popup instead of acting. The popup's apply, purchase and
 * discard events are hooked in OnPreShow and unhooked in OnHide. Applying or buying writes the
 * previewed colour into the save slot and requests a save.
 */
using DRATAVIO.ECDS2017.Analytics.Data;
using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using DRATAVIO.ECDS2017.GarageCameraSystem;
using DRATAVIO.ECDS2017.SaveGame.Data;
using DRATAVIO.ECDS2017.UI.Windows.Components.C03_CarConfig;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Windows.Controller;
using GameLibrary.Core.UI.Windows.Utils;
using GameLibrary.Gameplay.Tweaks.Addons;
using GameLibrary.Revenue.Ads.Heyzap.Addons;
using TMPro;
using UnityEngine;

using UnityEngine.UI;
using HeaderAttribute = UnityEngine.HeaderAttribute;

namespace DRATAVIO.ECDS2017.UI.Windows
{
    public class C03_CarConfigWindowViewController : GameLibrary.Core.UI.Windows.ViewController.NavigationWindowViewController
    {
        /// <summary>
        /// Upgrade tab widgets; they are shown while the upgrade camera is active.
        /// </summary>
        [Header("Upgrade")]
        public GameObject UpgradeRootGO = null;
        public Image CarClassIcon = null;
        public TMP_Text CarNameLabel = null;
        public TMP_Text RankTitleLabel = null;
        public TMP_Text CarRankLabel = null;
        public Button UpgradeButton = null;
        public TMP_Text UpgradeButtonLabel = null;
        public AvailableCarClasses CarClasses;

        /// <summary>
        /// Workshop tab widgets and paint purchase controls; they are shown while the paint job
        /// camera is active.
        /// </summary>
        [Header("Workshop")]
        public GameObject WorkshopRootGO = null;
        public TMP_Text WorkshopTitleLabel = null;
        public Button WorkshopButton = null;
        public TMP_Text WorkshopButtonLabel = null;

        public GameObject BuyPaintGameObject = null;
        public Button ApplyPaintButton = null;
        public TMP_Text ApplyPaintLabel = null;
        public TMP_Text BuyPaintLabel = null;
        public TMP_Text BuyPaintPriceLabel = null;
        public AvailableCarColors AvailableCarColors;
        public CarColorList CarColorList;
        /// <summary>
        /// Shared configuration passed to the confirm popup; ShowConfirmPopup fills it in just
        /// before navigating.
        /// </summary>
        public B22_CustomizationConfirmWindowConfiguration CustomizationConfirmConfiguration;

        [Header("Common")]
        public GameObject UpgradeRoot = null;
        public GameObject CustomizationRoot = null;
        public TMP_Text NextButtonLabel = null;
        public TMP_Text RewardButtonLabel = null;

        /// <summary>
        /// Root shown only when the slot's FTUE_C03_Upgrade flag is set.
        /// </summary>
        [Header("FTUE")]
        public GameObject FTUE_Root = null;
        public TMP_Text FTUE_UpgradeLabel = null;

        private GarageCameraManager m_cameraManager = null;
        private GameLibrary.Core.UI.Windows.Controller.WindowManager m_windowMgr = null;
        private ECDS2017TweaksData m_tweakData = null;
        private ECDS2017Slot m_theSlot = null;
        private CarData m_carData = null;
        /// <summary>
        /// Colour stored on the slot's current car; it changes only when a colour is applied or
        /// bought.
        /// </summary>
        private CarColorType m_currentCarColor;
        /// <summary>
        /// Colour the player is previewing; it equals m_currentCarColor when nothing is pending.
        /// </summary>
        private CarColorType m_selectedCarColor;

        /// <summary>
        /// True when no previewed colour is waiting to be applied; the navigation handlers check
        /// this before leaving.
        /// </summary>
        private bool IsCurrentColor
        {
            get
            {
                return m_selectedCarColor == m_currentCarColor;
            }
        }

        /// <summary>
        /// A colour counts as owned when the car can no longer purchase it.
        /// </summary>
        private bool IsSelectedColorOwned
        {
            get
            {
                return !m_carData.CanPurchaseColor(m_selectedCarColor);
            }
        }

        protected override void DoTranslateImpl()
        {
            base.DoTranslateImpl();

            WorkshopTitleLabel.text = m_translationMgr.GetString("STR_WORKSHOP_BUTTON");
            ApplyPaintLabel.text = m_translationMgr.GetString("STR_APPLY_CHANGES");
            RankTitleLabel.text = m_translationMgr.GetString("STR_RANK");
            BuyPaintLabel.text = m_translationMgr.GetString("STR_BUY_PAINT");
            RewardButtonLabel.text = m_translationMgr.GetString("STR_REWARDS_BUTTON");
            UpgradeButtonLabel.text = m_translationMgr.GetString("STR_UPGRADE_BUTTON");
            WorkshopButtonLabel.text = m_translationMgr.GetString("STR_WORKSHOP_BUTTON");
            NextButtonLabel.text = m_translationMgr.GetString("STR_NEXT_BUTTON");
            FTUE_UpgradeLabel.text = m_translationMgr.GetString("STR_UNLOCK_UPGRADES");
        }

        /// <summary>
        /// Order matters: the camera manager must be found before Change2UpgradeCamera, and
        /// m_tweakData and m_carData must be set before UpdateCarRank and
        /// OnCarColorChangeEventHandle read them.
        /// </summary>
        protected override void OnPreShow(bool _forward)
        {
            base.OnPreShow(_forward);

            // Hooked on every show and removed in OnHide, so repeated shows do not stack handlers.
            CustomizationConfirmConfiguration.OnDiscardClickEvent.AddListener(OnDiscardClickEventHandler);
            CustomizationConfirmConfiguration.OnApplyClickEvent.AddListener(OnApplyColorChangeClick);
            CustomizationConfirmConfiguration.OnPurchaseClickEvent.AddListener(OnPurchaseColorClick);

            m_cameraManager = FindObjectOfType<GarageCameraManager>();

            this.UpgradeRoot.SetActive(true);
            this.CustomizationRoot.SetActive(false);

            Change2UpgradeCamera();

            var gameApp = GameApp.Instance;
            var backend = gameApp.GetAddon<GameLibrary.Core.Addons.Interfaces.IBackendAddon>(GameLibrary.Core.UI.Addons.UIBackendAddon.ADDON_TOKEN) as GameLibrary.Core.UI.Addons.UIBackendAddon;
            m_windowMgr = backend.WindowManager;

            var tweaksBackend = gameApp.GetAddon<GameLibrary.Core.Addons.Interfaces.IBackendAddon>(TweaksBackendAddon.ADDON_TOKEN) as TweaksBackendAddon;
            this.m_tweakData = tweaksBackend.Data as ECDS2017TweaksData;

            this.m_theSlot = gameApp.UserMgr.GetCurrentUser.GetCurrentSlot<ECDS2017Slot>();
            // The slot is resolved here and cached for the rest of the window's life.
            this.FTUE_Root.SetActive(this.m_theSlot.FTUE_C03_Upgrade);

            this.m_carData = this.m_theSlot.CurrentCarData;

            m_currentCarColor = this.m_carData.SelectedCarColor;

            var carId = this.m_carData.CarType;
            var carClass = this.m_tweakData.GetCarClassFromCarId(carId);

            this.CarClassIcon.sprite = CarClasses.GetSprite4CarClassType(carClass);
            this.CarNameLabel.text = CarInfo.GetDisplayName(carId);

            UpdateCarRank();
            // Sets the preview back to the saved colour and refreshes the paint buttons for it.
            OnCarColorChangeEventHandle(m_currentCarColor);

            // The interstitial is shown only when the ad addon resolves to this type; if it does
            // not, no ad is shown.
            var heyzapAds = gameApp.GetAddon<GameLibrary.Revenue.Ads.Addons.Interfaces.IRevenueAdsAddon>(HeyzapBackendAddon.ADDON_TOKEN) as HeyzapRevenueAdsAddon;

            if (heyzapAds != null)
            {
                heyzapAds.ShowInterstitialAd();
            }
        }

        /// <summary>
        /// Removes the three popup listeners added in OnPreShow before the base hide runs.
        /// </summary>
        protected override void OnHide()
        {
            CustomizationConfirmConfiguration.OnApplyClickEvent.RemoveListener(OnApplyColorChangeClick);
            CustomizationConfirmConfiguration.OnPurchaseClickEvent.RemoveListener(OnPurchaseColorClick);
            CustomizationConfirmConfiguration.OnDiscardClickEvent.RemoveListener(OnDiscardClickEventHandler);

            base.OnHide();
        }



        /// <summary>
        /// Writes the rank as "current/max", for example rank 3 of a 10-rank car gives "3/10".
        /// </summary>
        public void UpdateCarRank()
        {
            this.CarRankLabel.text = string.Format("{0}/{1}", this.m_carData.CurrentRank, this.m_tweakData.GetMaxCarRank(m_carData.CarType));
        }

        /// <summary>
        /// With a colour pending, the popup opens and the window stays put. Otherwise the window
        /// steps back and then goes to the garage; both navigations use ExecuteIfReady.
        /// </summary>
        public void OnTopBackBackClickEventHandler()
        {
            if (!IsCurrentColor)
            {
                ShowConfirmPopup();
            }
            else
            {
                m_windowMgr.Back(false, GameLibrary.Core.UI.Windows.Controller.NavigationActionPriority.ExecuteIfReady);
                m_windowMgr.NavigateTo(GameLibrary.Core.UI.Windows.Database.WindowId.C02_Garage, null, NavigationActionPriority.ExecuteIfReady);
            }
        }

        /// <summary>
        /// Advances to the mode selection window only when no colour change is pending.
        /// </summary>
        public void OnNextClickEventHandler()
        {
            if (!IsCurrentColor)
            {
                ShowConfirmPopup();
            }
            else
            {
                m_windowMgr.NavigateTo(GameLibrary.Core.UI.Windows.Database.WindowId.A03_ModeSelectionZones, null, NavigationActionPriority.ExecuteIfReady);
            }
        }

        /// <summary>
        /// Nothing changes unless GivePurchase returns true. On success it sends a soft-currency
        /// analytics event, applies the colour (which saves the game) and refreshes the list so the
        /// lock and active markers redraw.
        /// </summary>
        public void OnPurchaseColorClick()
        {
            var soldItem = AvailableCarColors.GetCarColor4CarColor(m_selectedCarColor).PurchaseItem;

            if (soldItem.GivePurchase())
            {
                new CarCustomizationBoughtAnalyticsAction(m_carData.CarType, soldItem.ProductName, PriceType.SOFT_CURRENCY, soldItem.Price).Send();
                OnApplyColorChangeClick();
                CarColorList.Refresh();
            }
        }

        /// <summary>
        /// The chained assignment updates the slot's car data and the local saved colour together.
        /// Calling OnCarColorChangeEventHandle afterwards makes IsCurrentColor true, which hides
        /// the apply button.
        /// </summary>
        public void OnApplyColorChangeClick()
        {
            m_currentCarColor = this.m_theSlot.CurrentCarData.SelectedCarColor = m_selectedCarColor;
            GameLibrary.Core.Utils.Singleton<GameLibrary.Core.App.GameApp>.Instance.RequestSaveGame(null);
            OnCarColorChangeEventHandle(m_selectedCarColor);
        }

        /// <summary>
        /// Example: if the saved colour is Red, choosing an owned Blue shows Apply and hides Buy.
        /// Choosing an unowned Green hides Apply and shows Buy with its soft-currency price.
        /// Choosing Red again hides both.
        /// </summary>
        public void OnCarColorChangeEventHandle(CarColorType _color)
        {
            m_selectedCarColor = _color;
            BuyPaintPriceLabel.text = m_tweakData.GetCarPaintCustomization(m_selectedCarColor).SoftCurrenctPrice.ToString();

            ApplyPaintButton.gameObject.SetActive(this.IsSelectedColorOwned && !IsCurrentColor);
            BuyPaintGameObject.SetActive(!IsSelectedColorOwned);
        }

        /// <summary>
        /// Blocked by the popup while a colour is pending. Otherwise the upgrade tab is shown and
        /// its button is disabled, because it is the active tab.
        /// </summary>
        public void Change2UpgradeCamera()
        {
            if (!IsCurrentColor)
            {
                ShowConfirmPopup();
            }
            else
            {
                this.UpgradeRootGO.SetActive(true);
                this.UpgradeButton.interactable = false;

                this.WorkshopRootGO.SetActive(false);
                this.WorkshopButton.interactable = true;

                this.m_cameraManager.ChangeToUpgradeCamera();
            }
        }

        /// <summary>
        /// Unlike the upgrade switch, this has no pending-colour check, since entering the workshop
        /// cannot lose a preview.
        /// </summary>
        public void Change2CustomizationCamera()
        {

            this.UpgradeRootGO.SetActive(false);
            this.UpgradeButton.interactable = true;

            this.WorkshopRootGO.SetActive(true);
            this.WorkshopButton.interactable = false;

            this.m_cameraManager.ChangeToPaintJobCamera();
        }

        /// <summary>
        /// Sets the ownership flag and price on the configuration so the popup can offer either
        /// apply or purchase for the previewed colour.
        /// </summary>
        private void ShowConfirmPopup()
        {
            CustomizationConfirmConfiguration.ColorIsOwned = IsSelectedColorOwned;
            CustomizationConfirmConfiguration.PaintPrice = m_tweakData.GetCarPaintCustomization(m_selectedCarColor).SoftCurrenctPrice.ToString();
            m_windowMgr.NavigateTo(GameLibrary.Core.UI.Windows.Database.WindowId.B22_CustomizationConfirm, CustomizationConfirmConfiguration, NavigationActionPriority.ExecuteIfReady);
        }

        /// <summary>
        /// Selects the saved colour in the list again, which repaints the stand and raises the
        /// list's colour change event.
        /// </summary>
        private void OnDiscardClickEventHandler()
        {
            CarColorList.ResetSelection();
        }
    }
}
