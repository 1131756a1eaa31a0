/*
 * Drives the rewards popup with two panels: a gacha panel where the player buys the current gacha
 * box with hard or soft currency, and a free-roam panel that lists rewards and unlockers.
 * OnPreShow looks up the reward backend addon, subscribes to its unlock and gacha-expired events
 * and fills the gacha panel, and OnHide removes those same listeners. A purchase spends currency,
 * records the reward as pending and hands the unlocker to the shared BoxOpenerProxy. The proxy's
 * continue event then triggers a gacha panel refresh, which builds one reward-type slot per item
 * type of the matching gacha box in the tweak data.
 */
using DRATAVIO.ECDS2017.Analytics;
using DRATAVIO.ECDS2017.Gameplay.Rewards;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.Gachas;
using DRATAVIO.ECDS2017.SaveGame.Data;
using DRATAVIO.ECDS2017.UI.Components;
using DRATAVIO.ECDS2017.UI.Windows.Components.B01_Rewards;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Windows.ViewController;
using GameLibrary.Core.Utils;
using GameLibrary.Gameplay.Rewards.Addons;
using GameLibrary.Gameplay.Rewards.Addons.Config;
using GameLibrary.Gameplay.Rewards.Addons.Data;
using GameLibrary.Gameplay.Rewards.Addons.Data.Implementation;
using GameLibrary.Gameplay.Rewards.SaveGame.Data;
using GameLibrary.Gameplay.Rewards.UI.Windows.Components;
using GameLibrary.Gameplay.Tweaks.Addons;
using GameLibrary.Revenue.Ads.Heyzap.Addons;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DRATAVIO.ECDS2017.UI.Windows
{
    public class B01_RewardsWindowViewController : PopupWindowViewController
    {
        [Header("Common")]
        public BoxOpenerProxy RewardOpenerProxy;

        [Header("Gacha")]
        public Button ShowGachaButton;
        public TMP_Text ShowGachaButtonLabel;

        public TMP_Text GachaTitleLabel;
        public TMP_Text GachaDescription1Label;
        public TMP_Text GachaDescription2Label;
        public TMP_Text GachaRewardCandidatesLabel;
        public TMP_Text GachaOpenNowLabel;

        public GameObject GachaRewardItemPrefab;
        public GameObject GachaRewardListParent;
        /// <summary>
        /// Starts as the slots placed in the scene; the gacha refresh grows this array with prefab
        /// instances when a box has more item types than slots, so it keeps every slot ever filled.
        /// </summary>
        public GameObject[] GachaRewardChilds;
        public Button GachaPurchaseButton;
        public TMP_Text GachaPriceLabel;
        public PurchaseGachaFireAnalytics GachaFireAnalytics;

        public MisteryBoxVisual GachaBox;

        [Header("Free Roam")]
        public Button ShowFreeRoamButton;
        public TMP_Text ShowFreeRoamButtonLabel;

        public TMP_Text FreeRoamTitleLabel;
        public TMP_Text FreeRoamDescriptionLabel;
        public TMP_Text FreeRoamNoUnlocks;
        public TMP_Text FreeRoamNoItems;
        public RewardItemList FreeRoamRewardItemList;
        public RewardUnlockerList FreeRoamRewardUnlockerList;

        [Header("FTUE")]
        public GameObject FTUE_Root;
        public TMP_Text FTUE_UpgradeLabel;

        /// <summary>
        /// Set in OnPreShow and cleared in OnHide. OnHide only unsubscribes while this is non-null,
        /// so a hide that follows no successful lookup does nothing.
        /// </summary>
        private RewardBackendAddon m_theRewardAddon;

        /// <summary>
        /// Hides every slot placed in the scene, so only the slots a gacha refresh activates become
        /// visible.
        /// </summary>
        private void Awake()
        {
            foreach (GameObject go in GachaRewardChilds)
            {
                go.SetActive(false);
            }
        }

        #region
        protected override void DoTranslateImpl()
        {
            base.DoTranslateImpl();
            ShowGachaButtonLabel.text = m_translationMgr.GetString("STR_GACHA_BUTTON");
            GachaTitleLabel.text = m_translationMgr.GetString("STR_GACHA_MENU_TITLE");
            GachaDescription1Label.text = m_translationMgr.GetString("STR_GACHA_MENU_DESCRIPTION");
            GachaOpenNowLabel.text = m_translationMgr.GetString("STR_GACHA_OPEN_NOW");
            GachaDescription2Label.text = m_translationMgr.GetPluralString("STR_GACHA_OBTAIN_BLUEPRINT", "STR_GACHA_OBTAIN_BLUEPRINTS", 5, 5);
            GachaRewardCandidatesLabel.text = m_translationMgr.GetString("STR_REWARDS_HEADER");

            ShowFreeRoamButtonLabel.text = m_translationMgr.GetString("STR_FREE_ROAM_BUTTON");
            FreeRoamTitleLabel.text = m_translationMgr.GetString("STR_FREE_ROAM_MENU_TITLE");
            // The no-items label gets the same text as the panel description, not a string of its
            // own.
            FreeRoamDescriptionLabel.text = FreeRoamNoItems.text = m_translationMgr.GetString("STR_FREE_ROAM_MENU_DESCRIPTION");
            FreeRoamNoUnlocks.text = m_translationMgr.GetString("STR_FREE_ROAM_EMPTY_DESCRIPTION");

            FTUE_UpgradeLabel.text = m_translationMgr.GetString("STR_UNLOCK_REWARDS");
        }
        #endregion

        #region OverrideMethods
        /// <summary>
        /// Order matters: the addon events are hooked and the gacha panel is filled before the
        /// free-roam flag and the FTUE flag are read from the current save slot.
        /// </summary>
        protected override void OnPreShow(bool _forward)
        {
            base.OnPreShow(_forward);
            if (GameApp.IsInstanceValid)
            {
                GameApp app = GameApp.Instance;
                // The "as" cast yields null when the token maps to no RewardBackendAddon, and then
                // all gacha setup is skipped.
                m_theRewardAddon = app.GetAddon<GameLibrary.Core.Addons.Interfaces.IBackendAddon>(RewardBackendAddon.ADDON_TOKEN) as RewardBackendAddon;
                if (m_theRewardAddon != null)
                {
                    RewardBackendAddonConfig theConfig = m_theRewardAddon.AddonConfig as RewardBackendAddonConfig;
                    if (theConfig != null)
                    {
                        theConfig.OnStartUnlockEvent.AddListener(OnStartUnlockEventHandler);
                        theConfig.OnGachaExpiredEvent.AddListener(OnGachaExpiredEventHandler);
                        // Passing null makes GetCurrentGachaBox fetch the user data itself; the
                        // sprites come from the spawn manager's choice for the first gacha's
                        // reward.
                        GachaBox.SetSprites(theConfig.SpawnManager.SelectSprite(GetCurrentGachaBox(null).Reward));
                    }
                    GachaBox.StartSmallOpenAnimation();
                    // Called directly once so the price, the button state and the reward-type
                    // slots are filled on show, not only after an expiry event.
                    OnGachaExpiredEventHandler();
                }

                ECDS2017Slot theSlot = app.UserMgr.GetCurrentUser.GetCurrentSlot<ECDS2017Slot>();
                if (theSlot.RewardShowFreeRoam)
                {
                    // Invoking onClick runs the listeners wired to the button as if it were
                    // tapped, and an interstitial ad is requested right after.
                    ShowFreeRoamButton.onClick.Invoke();
                    ShowInterestitial();
                }

                FTUE_Root.SetActive(theSlot.FTUE_B01_Rewards);
            }
        }
        /// <summary>
        /// Removes exactly the two listeners OnPreShow added, so showing the window again does not
        /// stack duplicate handlers.
        /// </summary>
        protected override void OnHide()
        {
            if (GameApp.IsInstanceValid && m_theRewardAddon != null)
            {
                RewardBackendAddonConfig theConfig = m_theRewardAddon.AddonConfig as RewardBackendAddonConfig;
                if (theConfig != null)
                {
                    theConfig.OnGachaExpiredEvent.RemoveListener(OnGachaExpiredEventHandler);
                    theConfig.OnStartUnlockEvent.RemoveListener(OnStartUnlockEventHandler);
                }
                m_theRewardAddon = null;
            }
            base.OnHide();
        }

        /// <summary>
        /// The addon is looked up under the Heyzap token and cast to HeyzapRevenueAdsAddon; nothing
        /// is shown when the lookup returns null.
        /// </summary>
        public void ShowInterestitial()
        {
            HeyzapRevenueAdsAddon theAd = (HeyzapRevenueAdsAddon)GameApp.Instance.GetAddon<GameLibrary.Revenue.Ads.Addons.Interfaces.IRevenueAdsAddon>(HeyzapBackendAddon.ADDON_TOKEN);
            if (theAd != null)
            {
                theAd.ShowInterstitialAd();
            }
        }
        #endregion

        /// <summary>
        /// The analytics reward is set and fired before CanBeClaim is checked, so every tap is
        /// reported, even one that buys nothing.
        /// </summary>
        public void OnPurchaseGacha()
        {
            RewardAddonUserData userData = GameApp.Instance.UserMgr.GetCurrentUser.GetAddonData(RewardBackendAddon.ADDON_TOKEN) as RewardAddonUserData;
            GachaUnlocker theGacha = GetCurrentGachaBox(userData);
            GachaFireAnalytics.Reward = theGacha.Reward as RewardItemMisteryBox;
            GachaFireAnalytics.OnClick();
            if (theGacha.CanBeClaim)
            {
                ECDS2017Wallet theWallet = GameApp.Instance.UserMgr.GetCurrentUser.Wallet as ECDS2017Wallet;
                // Hard currency wins when both are allowed; the "Hard" or "Soft" string is the
                // currency key passed on to the wallet.
                if (theGacha.CanUseHardCurrency)
                {
                    PurchaseGacha(theWallet, userData, theGacha.RequiredHardCurrency2Unlock, theGacha, "Hard");
                }
                else if (theGacha.CanUseSoftCurrency)
                {
                    PurchaseGacha(theWallet, userData, theGacha.RequiredSoftCurrency2Unlock, theGacha, "Soft");
                }
            }
        }

        #region UserData
        /// <summary>
        /// The current gacha is always the first inventory entry; First throws when the inventory
        /// is empty.
        /// </summary>
        private GachaUnlocker GetCurrentGachaBox(RewardAddonUserData _addonUserData)
        {
            if (_addonUserData == null)
            {
                _addonUserData = (RewardAddonUserData)GameApp.Instance.UserMgr.GetCurrentUser.GetAddonData(RewardBackendAddon.ADDON_TOKEN);
            }
            return _addonUserData.GachaInventory.First();
        }
        /// <summary>
        /// Does nothing unless the balance check and the spend both succeed. The reward is added as
        /// pending before the opener starts, and BoxOpenerProxy.OnTapContinueClick removes it once
        /// the claim goes through.
        /// </summary>
        private void PurchaseGacha(ECDS2017Wallet _wallet, RewardAddonUserData _addonUserData, uint _amount, GachaUnlocker _unlocker, string _currencyType)
        {
            if (_wallet.HasOfCurrencyAtLeast(_currencyType, _amount, true))
            {
                if (_wallet.SpendOfCurrency(_currencyType, _amount))
                {
                    _addonUserData.AddPending2ClaimReward(_unlocker.Reward, false);

                    // Added once per purchase and removed by the handler itself, so every purchase
                    // leads to one refresh when the player continues.
                    RewardOpenerProxy.OnContinueEvent.AddListener(OnContinueEventGachaHandler);
                    RewardOpenerProxy.SetUnlocker(_unlocker, true);                    
                }
            }
        }
        /// <summary>
        /// Unsubscribes first so that later openings of the shared proxy, such as free-roam
        /// unlockers, do not refresh the gacha panel.
        /// </summary>
        private void OnContinueEventGachaHandler()
        {
            RewardOpenerProxy.OnContinueEvent.RemoveListener(OnContinueEventGachaHandler);
            OnGachaExpiredEventHandler();
        }
        #endregion

        #region SaveGame
        /// <summary>
        /// The free-roam lists are rebuilt whenever the reward addon reports that an unlock
        /// started.
        /// </summary>
        private void OnStartUnlockEventHandler()
        {
            FreeRoamRewardItemList.Refresh();
            FreeRoamRewardUnlockerList.Refresh();
        }
        #endregion

        #region Events
        /// <summary>
        /// Rebuilds the gacha panel from the first gacha in the inventory and the tweak-data gacha
        /// box whose Id equals that gacha's UserIdData.
        /// </summary>
        private void OnGachaExpiredEventHandler()
        {
            //Gacha
            RewardAddonUserData userData = (RewardAddonUserData)GameApp.Instance.UserMgr.GetCurrentUser.GetAddonData(RewardBackendAddon.ADDON_TOKEN);
            TweaksBackendAddon theTweaksAddon = (TweaksBackendAddon)GameApp.Instance.GetAddon<GameLibrary.Core.Addons.Interfaces.IBackendAddon>(TweaksBackendAddon.ADDON_TOKEN);
            ECDS2017TweaksData theTweaks = (ECDS2017TweaksData)theTweaksAddon.Data;
            GachaUnlocker theGacha = userData.GachaInventory.First();

            if (theGacha != null)
            {
                GachaBox theGachaBox = theTweaks.GachaBoxes.FirstOrDefault(_item => _item.Id == theGacha.UserIdData);
                // The button follows CanBeClaim, but it is forced off when neither currency may be
                // used; in that case the price label keeps its earlier text.
                GachaPurchaseButton.interactable = theGacha.CanBeClaim;
                if (theGacha.CanUseHardCurrency)
                {
                    GachaPriceLabel.text = theGacha.RequiredHardCurrency2Unlock.ToString();
                }
                else if (theGacha.CanUseSoftCurrency)
                {
                    GachaPriceLabel.text = theGacha.RequiredSoftCurrency2Unlock.ToString();
                }
                else
                {
                    GachaPurchaseButton.interactable = false;
                }


                //Update Visuals
                int index = 0;
                // Example: a box with three item types and two scene slots reuses slots 0 and 1,
                // then instantiates slot 2 and resizes the array to three. The next refresh reuses
                // all three slots.
                foreach (DRATAVIO.ECDS2017.Gameplay.Common.Enums.ItemType type in theGachaBox.Types)
                {
                    GameObject go;
                    // Slots placed in the scene are reused first; extra item types get new
                    // instances from the prefab, kept as slots so later refreshes reuse them.
                    if (index < GachaRewardChilds.Length && GachaRewardChilds[index] != null)
                    {
                        go = GachaRewardChilds[index];
                    }
                    else
                    {
                        go = GameObject.Instantiate(GachaRewardItemPrefab);
                        go.transform.SetParent(GachaRewardListParent.transform, false);
                        if (index >= GachaRewardChilds.Length)
                        {
                            // Grows the array one entry at a time, because index only ever goes up
                            // by one per item type.
                            System.Array.Resize(ref GachaRewardChilds, index + 1);
                        }
                        GachaRewardChilds[index] = go;
                    }

                    RewardCarItemProxy theRewardProxy = go.GetComponent<RewardCarItemProxy>();
                    theRewardProxy.SetItemType(type, RewardOpenerProxy.AvailableCars);

                    go.SetActive(true);
                    index++;
                }
            }
            else
            {
                GachaPurchaseButton.interactable = false;
            }
        }

        #endregion
    }
}
