/*
 * Controls the zone selection window. When shown with a current save slot, it listens to the spawn
 * list's selection count, applies the current count at once and switches the garage camera to its
 * zone view; it then asks the Heyzap ads addon for an interstitial. A single selected zone that
 * differs from the slot's stored spawn location is written to the slot, copied into the start
 * analytics and selected by zone type, followed by a save request. Any other count clears the
 * slot's location and disables the Next button.
 */
using GameLibrary.Core.App;
using GameLibrary.Core.Utils;
using GameLibrary.Core.UI.Windows.ViewController;
using DRATAVIO.ECDS2017.SaveGame.Data;
using UnityEngine;
using DRATAVIO.ECDS2017.UI.Windows.Components.A03_ModeSelectionZones;
using UnityEngine.UI;
using DRATAVIO.ECDS2017.UI.Components;
using DRATAVIO.ECDS2017.Analytics;
using DRATAVIO.ECDS2017.GarageCameraSystem;
using TMPro;

namespace DRATAVIO.ECDS2017.UI.Windows {
    public class A03_ModeSelectionZonesWindowViewController : NavigationWindowViewController {

        public SpawnLocationList SpawnList;
        public Button NextButton;
        public GameStartFireAnalytics GameStartAnalytics;

        [Header("Localization")]
        public TMP_Text ZoneHeaderLabel;
        public TMP_Text NextButtonLabel;
        public TMP_Text RewardsButtonLabel;

        private ECDS2017Slot m_theSlot;


        private void Awake() {
        }


        protected override void DoTranslateImpl() {
            base.DoTranslateImpl();
            ZoneHeaderLabel.text = m_translationMgr.GetString("STR_ZONES_HEADER");
            RewardsButtonLabel.text = m_translationMgr.GetString("STR_REWARDS_BUTTON");
            NextButtonLabel.text = m_translationMgr.GetString("STR_DRIVE_BUTTON");
        }

        protected override void OnPreShow(bool _forward) {
            base.OnPreShow(_forward);

            if(!Singleton<GameApp>.IsInstanceValid) {
                return;
            }
            GameApp mainApp = Singleton<GameApp>.Instance;

            // The slot is resolved again on each show; a null slot skips the listener, the initial
            // sync and the camera change.
            m_theSlot = mainApp.UserMgr.GetCurrentUser.GetCurrentSlot<ECDS2017Slot>();

            if (m_theSlot != null) {
                this.SpawnList.OnSelectedCountChangeEvent.AddListener(this.OnSelectedCountChangeEventHandler);
                // Runs the handler once with the current selection count, so the slot and the Next
                // button match the existing selection without waiting for a change event.
                this.OnSelectedCountChangeEventHandler(SpawnList.GetSelectedItems.Length);
                this.Change2ZoneCamera();
            }

            // This is a direct cast, so an addon of another type under this token would throw; a
            // null result just skips the ad.
            GameLibrary.Revenue.Ads.Heyzap.Addons.HeyzapRevenueAdsAddon l_heyzapAds = (GameLibrary.Revenue.Ads.Heyzap.Addons.HeyzapRevenueAdsAddon)mainApp.GetAddon<GameLibrary.Revenue.Ads.Addons.Interfaces.IRevenueAdsAddon>(GameLibrary.Revenue.Ads.Heyzap.Addons.HeyzapBackendAddon.ADDON_TOKEN);
            if (l_heyzapAds != null)
                l_heyzapAds.ShowInterstitialAd();
        }

        protected override void OnHide() {
            // m_theSlot doubles as the subscription flag, since it is non-null only when OnPreShow
            // added the listener.
            if (m_theSlot != null) {
                m_theSlot = null;
                this.SpawnList.OnSelectedCountChangeEvent.RemoveListener(this.OnSelectedCountChangeEventHandler);
            }
        }

        public void Change2ZoneCamera() {
            // FindObjectOfType returns null when no GarageCameraManager is in the scene, and the
            // next call then throws.
            GarageCameraManager camManager = FindObjectOfType<GarageCameraManager>();
            camManager.ChangeToZoneSelectionCamera();
        }

        private void OnSelectedCountChangeEventHandler(int _count) {
            // Only a count of exactly one, with a slot present, can keep Next enabled; 0 or 2 fall
            // through to the reset below.
            if (_count == 1 && m_theSlot != null) {
                SpawnLocationProxy proxy = SpawnList.GetSelectedProxy;
                if(proxy != null){
                    // Reselecting the stored location skips the write, the analytics update and
                    // the save, but still enables Next.
                    if (m_theSlot.SelectedSpawnLocation != proxy.Item) {
                        m_theSlot.SelectedSpawnLocation = proxy.Item;

                        // update the analytics, just a singleton GameStartFireAnalytics
                        GameStartAnalytics.ZoneType = proxy.Item.ZoneId;

                        m_theSlot.SelectZoneByType(proxy.Item.ZoneId);

                        Singleton<GameApp>.Instance.RequestSaveGame(null);
                    }
                    NextButton.interactable = true;
                    return;
                }
            }
            // Reached for any count other than one, or when the list reports no selected proxy.
            m_theSlot.SelectedSpawnLocation = null;
            NextButton.interactable = false;
        }
    }
}
