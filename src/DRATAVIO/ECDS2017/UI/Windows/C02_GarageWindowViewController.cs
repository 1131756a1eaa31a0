/*
 * Drives the garage screen, where the player browses cars, sees which ones are owned and buys
 * locked ones. OnPreShow reads the current user's save slot and the tweaks data, subscribes to the
 * car list's selection-count event, selects the saved car, and may show an interstitial ad.
 * Whenever exactly one car is selected, the handler stores it in the slot and refreshes the name,
 * class icon, lock state, Next button and purchase buttons. Any other count disables Next and
 * hides the purchase buttons. OnHide drops the slot and the subscription.
 */
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Windows.ViewController;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DRATAVIO.ECDS2017.GarageCameraSystem;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Gameplay.Tweaks.Addons;
using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using DRATAVIO.ECDS2017.UI.Windows.Components.C02_Garage;
using GameLibrary.Core.UI.Windows.Controller;
using DRATAVIO.ECDS2017.Analytics;
using GameLibrary.Core.UI.Addons;
using GameLibrary.Revenue.Ads.Addons.Interfaces;
using GameLibrary.Revenue.Ads.Heyzap.Addons;
using GameLibrary.Core.SaveGame.Data;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	public class C02_GarageWindowViewController : NavigationWindowViewController
	{
		public AvailableCarClasses          CarClasses;

        public CarInfoList CarList;
        public TMP_Text  CountLabel;

        public GameObject carLockedObject;
        public Image      carIcon;

        public TMP_Text PurchaseWithBlueprintButtonMainTitle;
        public TMP_Text PurchaseWithBlueprintButtonMainSubTitle;
        public TMP_Text PurchaseWithBlueprintButtonClassLabel;
        public TMP_Text PurchaseWithBlueprintButtonCarNameLabel;
        public Image    PurchaseWithBlueprintButtonIcon;

        public TMP_Text carNameLabel;

        public TMP_Text RewardButtonLabel;
        public Button   NextButton;
        public TMP_Text NextButtonLabel;

        public PurchaseCarButton[] PurchaseButtons;

        [Header("Analytics")]
        public PurchaseCarFireAnalytics[] PurchaseCarAnalytics;

        /// <summary>
        /// Fetched in OnPreShow; its Data is read as ECDS2017TweaksData to get car classes and
        /// unlock requirements.
        /// </summary>
        private GameLibrary.Gameplay.Tweaks.Addons.TweaksBackendAddon m_theTweaksAddon;
        /// <summary>
        /// Current save slot, set by OnPreShow and cleared by OnHide; while it is null the
        /// selection handler takes the reset path.
        /// </summary>
        private ECDS2017Slot m_theSlot;

        private void Awake()
        {
            if ((CarList != null) && (NextButton == null))
            {
            }
        }

        protected override void DoTranslateImpl()
        {
            base.DoTranslateImpl();
            var blueprintsStr = m_translationMgr.GetString("STR_CAR_BLUEPRINTS");
            this.PurchaseWithBlueprintButtonMainTitle.text = PurchaseWithBlueprintButtonMainSubTitle.text = blueprintsStr;
            this.RewardButtonLabel.text = m_translationMgr.GetString("STR_REWARD");
            this.NextButtonLabel.text = m_translationMgr.GetString("STR_NEXT_BUTTON");
        }

        protected override void OnPreShow(bool _forward)
        {
            base.OnPreShow(_forward);

            // With no valid GameApp, nothing is loaded and no listener is added.
            if (GameApp.IsInstanceValid)
            {
                var app = GameApp.Instance;
                m_theTweaksAddon = app.GetAddon<IBackendAddon>(TweaksBackendAddon.ADDON_TOKEN) as TweaksBackendAddon;

                UserData data = GameApp.Instance.UserMgr.GetCurrentUser;
                m_theSlot = data.GetCurrentSlot<ECDS2017Slot>();
                if (m_theSlot != null)
                {
                    // Cleared every time the garage is shown with a slot.
                    m_theSlot.RewardShowFreeRoam = false;
                    LoadCarData();
                	// Subscribed before SelectCar, so any count change raised by that selection
                	// reaches the handler.
                	this.CarList.OnSelectedCountChangeEvent.AddListener(OnSelectedCountChangeEventHandler);
                    this.CarList.SelectCar(m_theSlot.SelectedCarType);
                    UpdateOwnedCarCounter();
                }

                // Shows an interstitial each time the garage is shown, provided the Heyzap ads
                // addon is registered.
                var ads = (HeyzapRevenueAdsAddon) app.GetAddon<IRevenueAdsAddon>(HeyzapBackendAddon.ADDON_TOKEN);

                if (ads != null)
                {
                    ads.ShowInterstitialAd();
                }
            }
        }

        protected override void OnShow()
        {
            OnLoadFinishedEventHandler();
        }

        protected override void OnForeground()
        {
            base.OnForeground();
            // Re-runs the handler with the current selection count, so labels and buttons are up
            // to date when the screen returns to the foreground.
            OnSelectedCountChangeEventHandler(CarList.GetSelectedItems.Length);
        }

        protected override void OnHide()
        {
            // The listener is added only when a slot was found, so it is removed under the same
            // condition.
            if (m_theSlot != null)
            {
                m_theSlot = null;
                this.CarList.OnSelectedCountChangeEvent.RemoveListener(this.OnSelectedCountChangeEventHandler);
            }

            base.OnHide();
        }

        /// <summary>
        /// Switches to the selection camera if a GarageCameraManager is in the scene; otherwise
        /// does nothing.
        /// </summary>
        private static void OnLoadFinishedEventHandler()
        {
            GarageCameraManager garageCameraManager = GameObject.FindObjectOfType<GarageCameraManager>();
            if (garageCameraManager != null)
            {
                garageCameraManager.ChangeToSelectionCamera();
            }
        }

        public void OnClickCarLeftButtonClick()
        {
            this.CarList.SelectPrevious();
        }

        public void OnClickCarRightButtonClick()
        {
            this.CarList.SelectNext();
        }

        public void OnPurchaseCarEventHandler(bool _success)
        {
            if (_success)
            {
                this.UpdateOwnedCarCounter();
                // Runs the single-selection path so the owned flag is read again; if the car is
                // now owned, Next is enabled and the purchase buttons are hidden.
                this.OnSelectedCountChangeEventHandler(1);
            }
        }

        private void UpdateOwnedCarCounter()
        {
            // Owned count over the total number of cars in the list; for example, 3 owned out of
            // 12 gives "3/12".
            this.CountLabel.text = $"{m_theSlot.OwnedCarCount}/{this.CarList.Cars.Cars.Length}";
        }

        private void LoadCarData()
        {
            // Reads the slot's current car, so callers must select the car in the slot first.
            CarType carType = m_theSlot.CurrentCarData.CarType;
            this.carNameLabel.text = CarInfo.GetDisplayName(carType);
            
            ECDS2017TweaksData data = (m_theTweaksAddon.Data as ECDS2017TweaksData);
            this.carIcon.sprite = this.CarClasses.GetSprite4CarClassType(data.GetCarClassFromCarId(carType));
        }

        private void OnSelectedCountChangeEventHandler(int _count)
        {
            // Only a count of exactly one, with a loaded slot, takes the detail path; a count of 0
            // or 2 falls through to the reset at the end.
            if ((_count == 1) && (m_theSlot != null))
            {
                CarInfoProxy proxy = this.CarList.GetSelectedProxy;
                if (proxy != null)
                {
                    CarType carType = proxy.Item.CarType;
                    // Must come before LoadCarData and the Owned read below, because both use the
                    // slot's current car data.
                    m_theSlot.SelectCarByType(carType);

                    LoadCarData();
                    ECDS2017TweaksData tweaksData = (ECDS2017TweaksData) m_theTweaksAddon.Data;
                    
                    PurchaseWithBlueprintButtonClassLabel.text =  CarClass.GetDisplayName( m_translationMgr, tweaksData.GetCarClassFromCarId(carType));
                    PurchaseWithBlueprintButtonCarNameLabel.text =  CarInfo.GetDisplayName(carType);
                    PurchaseWithBlueprintButtonIcon.sprite = proxy.Item.CarSprite;
                    bool owned = m_theSlot.CurrentCarData.Owned.StoredValue;

                    this.NextButton.interactable = owned;
                    this.carLockedObject.SetActive(!owned);


                    // For a locked car, the analytics components get the car and its discount text
                    // before the purchase buttons are set up.
                    if (!owned) 
                    {
                        foreach (PurchaseCarFireAnalytics purchaseAnalytics in this.PurchaseCarAnalytics)
                        {
                            purchaseAnalytics.CarInfo = proxy.Item;
                            purchaseAnalytics.Discount = proxy.DiscountLabel.text;
                        }

                        var req = tweaksData.GetCarUnlockRequirement(carType);

                        // With a requirement, every purchase button receives it and the method
                        // returns. With no requirement, or for an owned car, the purchase buttons
                        // are hidden.
                        if (req!= null)
                        {
                            foreach (var btn in PurchaseButtons)
                            {
                                btn.SetRequisite(carType, req);
                            }
                            return;
                    	}
                    }

                    this.HidePurchaseButtons();

                    return;
                }
            }
            
            // Reached when there is no single selection or no selected proxy: the spawn location
            // is cleared and Next is disabled.
            if (m_theSlot != null)
            {
                m_theSlot.SelectedSpawnLocation = null;
            }
            this.NextButton.interactable = false;
            this.HidePurchaseButtons();
        }

        private void HidePurchaseButtons()
        {
            foreach (var btn in PurchaseButtons)
            {
                btn.gameObject.SetActive(false);
            }
        }
    }
}
