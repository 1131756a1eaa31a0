/*
 * Manages one upgrade row on the car config screen (power, brake or handling, set by UpgradeType).
 * OnEnable hides the prebuilt requisite and lock children, caches the tweaks data, wallet and
 * current car, subscribes to wallet currency changes, and then builds the row with
 * GrabUpgradeData. GrabUpgradeData compares the car's stored level with the tweak maximum. Below
 * the maximum, it loads the requisites for the current level and routes each one to a lock item, a
 * hard or soft price button, or a requirement card, and then spawns the two reward items. At the
 * maximum, it shows the max-level panel instead. A purchase consumes the requisites, raises rank
 * and level, saves, sends analytics and rebuilds. Every prefab instance is tracked in
 * m_runtimeObjs so that each rebuild and OnDisable can destroy the previous ones.
 */
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.CarUpgrade;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;

using GameLibrary.Core.SaveGame.Data;
using GameLibrary.Core.UI.Localization;
using GameLibrary.Core.UI.Windows.ViewController;
using GameLibrary.Core.Utils;
using GameLibrary.Gameplay.Tweaks.Addons;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Core = GameLibrary.Core;
using Enums = DRATAVIO.ECDS2017.Gameplay.Common.Enums;

namespace DRATAVIO.ECDS2017.UI.Windows.Components.C03_CarConfig
{
    public class UpgradeStatListItem : LocalizableMonoBehaviour
    {
        /// <summary>
        /// Decides which level field of the car is read and incremented, which maximum applies,
        /// which icon is shown, and which upgrade-point currency triggers a refresh.
        /// </summary>
        public DRATAVIO.ECDS2017.Gameplay.Common.Enums.UpgradeType UpgradeType;
        /// <summary>
        /// Serializable so that listeners can be assigned in the Inspector.
        /// </summary>
        [System.Serializable]
        public class UpgradeCompletedEvent : UnityEvent { }


        [Header("Header")]
        public TMPro.TMP_Text HeaderTitleLabel;
        public TMPro.TMP_Text HeaderIcon;
        public TMPro.TMP_Text HeaderLevelLabel;
        public TMPro.TMP_Text HeaderCurrentLevelLabel;

        [Header("Requisites")]
        public TMPro.TMP_Text RequisitesHeader;

        public GameObject RequisitesPlaceHolder;
        public GameObject RequisitePrefab;
        /// <summary>
        /// Prebuilt requirement slots. They are reused in order before any new RequisitePrefab
        /// instance is created, and they are hidden on every enable.
        /// </summary>
        public GameObject[] RequisitesChilds;

        [Header("Reward")]
        public TMPro.TMP_Text RewardTitleLabel;
        public GameObject RankPlaceHolder;
        public GameObject LevelPlaceHolder;
        public GameObject RewardPrefab;

        [Header("Lock")]
        public GameObject ParentLock;
        /// <summary>
        /// Only indices 0 and 1 are used, matching the two lock placeholders. A missing or null
        /// entry makes GrabUpgradeData spawn LockByStatPrefab instead.
        /// </summary>
        public GameObject[] ChildLocks;
        public TMPro.TMP_Text LockTitleLabel;
        public GameObject LockByStat1PlaceHolder;
        public GameObject LockByStat2PlaceHolder;
        public GameObject LockByStatPrefab;
        public GameObject LockBySeparator;
        public TMPro.TMP_Text LockByEmptyStatsLabel;


        [Header("Unlock")]

        public GameObject ParentUnlock;
        public TMPro.TMP_Text UnlockTitleLabel;
        public Button SoftCurrencyPurchaseButton;
        public TMPro.TMP_Text SoftCurrencyPurchasePriceLabel;

        public Button HardCurrencyPurchaseButton;
        public TMPro.TMP_Text HardCurrencyPurchasePriceLabel;


        [Header("Max Level")]
        public GameObject ParentMaxLevel;
        public GameObject ParentNoMaxLevel;
        public TMPro.TMP_Text MaxLevelLabel;

        private ECDS2017TweaksData m_tweaksData;
        private ECDS2017Wallet m_theWallet;
        private CarData m_currentCarData;
        /// <summary>
        /// Holds the requisites for moving up from the current level. It is assigned only while the
        /// car is below the maximum, read by the purchase handler, and cleared on disable.
        /// </summary>
        private UpgradeLevel m_upgradeData;

        /// <summary>
        /// Invoked after every purchase click, whether or not the purchase succeeded.
        /// </summary>
        public UpgradeCompletedEvent OnUpgradeCompletedEvent = new UpgradeCompletedEvent();

        /// <summary>
        /// Holds only the objects created with Instantiate. Reused prebuilt children are not stored
        /// here, so Clear leaves them in place.
        /// </summary>
        private readonly List<GameObject> m_runtimeObjs = new List<GameObject>();


        protected override void DoTranslateImpl()
        {
            RewardTitleLabel.text = m_translationMgr.GetString("STR_REWARD");
            LockTitleLabel.text = m_translationMgr.GetString("STR_UPGRADE_LOCKED");
            UnlockTitleLabel.text = m_translationMgr.GetString("STR_UPGRADE_AVAILABLE");

            // GetStatName supplies the translation key for this stat, which is then looked up like
            // the fixed keys above it.
            HeaderTitleLabel.text = m_translationMgr.GetString(CarUpgradeRequirement.GetStatName(UpgradeType));
            HeaderIcon.text = GetStatIcon();
            HeaderLevelLabel.text = m_translationMgr.GetString("STR_LEVEL");

            RequisitesHeader.text = m_translationMgr.GetString("STR_REQUISITES");


            LockByEmptyStatsLabel.text = m_translationMgr.GetString("STR_MISSING_REQUISITES");

        }

        /// <summary>
        /// The order matters here: prebuilt children are hidden first, so that only the ones
        /// GrabUpgradeData reactivates are shown. The tweaks data, wallet and car are cached before
        /// GrabUpgradeData runs because it reads all three.
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();

            foreach (var child in RequisitesChilds)
            {
                child.SetActive(false);
            }

            foreach (var child in ChildLocks)
            {
                child.SetActive(false);
            }


            var gameApp = Core.Utils.Singleton<GameApp>.Instance;
            var tweaksAddon = (TweaksBackendAddon)gameApp.GetAddon<IBackendAddon>(TweaksBackendAddon.ADDON_TOKEN);
            m_tweaksData = (ECDS2017TweaksData)tweaksAddon.Data;
            var userData = gameApp.UserMgr.GetCurrentUser;
            m_theWallet = (ECDS2017Wallet)userData.Wallet;
            // Each enable adds one listener, and the matching OnDisable removes it, so listeners
            // do not pile up across enable/disable cycles.
            m_theWallet.OnCurrencyChangeEvent.AddListener(OnCurrencyChangeEventHandler);

            var slot = userData.GetCurrentSlot<ECDS2017Slot>();
            m_currentCarData = slot.CurrentCarData;
            GrabUpgradeData();
        }
        protected override void OnDisable()
        {

           // Destroys the spawned objects before the references they were built from are dropped.
           Clear();

            m_upgradeData = null;
            m_currentCarData = null;

            if (m_theWallet != null)
            {
                // Unsubscribing stops the wallet from calling GrabUpgradeData on a disabled item
                // whose cached references are about to become null.
                m_theWallet.OnCurrencyChangeEvent.RemoveListener(OnCurrencyChangeEventHandler);
                m_theWallet = null;
            }
            m_tweaksData = null;

            base.OnDisable();
        }

        public void OnPurchaseUpgradeClickHandle()
        {
            // Rank, level, save and analytics run only when Consume succeeds. On failure, nothing
            // on the car changes, but the event below still fires and the row is rebuilt.
            if (m_upgradeData.Consume(m_theWallet, m_currentCarData))
            {
                m_currentCarData.CurrentRank += m_upgradeData.RankIncrement;

                int newLevel = 0;
                switch (this.UpgradeType)
                {
                    case Enums.UpgradeType.POWER:
                        // The pre-increment raises the stored level and returns the new value. For
                        // example, level 2 becomes 3 and analytics receives 3. An UpgradeType
                        // outside these cases leaves newLevel at 0.
                        newLevel = ++(m_currentCarData.SpeedUpdadeLevel.StoredValue);
                        break;
                    case Enums.UpgradeType.BRAKE:
                        newLevel = ++(m_currentCarData.BrakeUpgradeLevel.StoredValue);
                        break;

                    case Enums.UpgradeType.HANDLING:
                        newLevel = ++(m_currentCarData.HandlingUpgradeLevel.StoredValue);
                        break;
                }

                // The save is requested after the rank and level have both been changed, so it
                // records the upgraded car.
                Core.Utils.Singleton<GameApp>.Instance.RequestSaveGame(null);

                DRATAVIO.ECDS2017.Analytics.Data.CarUpgradeAnalyticsAction carUpgradeAction = new Analytics.Data.CarUpgradeAnalyticsAction(m_currentCarData,
                                                                                                                                         UpgradeType,
                                                                                                                                         newLevel,
                                                                                                                                        m_upgradeData);
                carUpgradeAction.Send();

            }

            // Fired unconditionally, so listeners run after failed purchases as well.
            OnUpgradeCompletedEvent.Invoke();

            // The rebuild reads the new level, so it shows either the next level's requisites or
            // the max-level panel.
            GrabUpgradeData();

        }

        /// <summary>
        /// Rebuilds on any Hard or Soft change, on the upgrade-point currency that matches this
        /// row's stat, and on the current car's blueprint currency. Every other currency change is
        /// ignored, which avoids needless rebuilds.
        /// </summary>
        void OnCurrencyChangeEventHandler(string _currencyName)
        {
            bool refresh = false;

            if (_currencyName == "Hard" ||
                _currencyName == "Soft")
            {
                refresh = true;
            }
            else if (_currencyName == "Upgrade Point Brake" &&
                          UpgradeType == Enums.UpgradeType.BRAKE)
            {
                refresh = true;
            }
            else if (_currencyName == "Upgrade Point Handling" &&
                          UpgradeType == Enums.UpgradeType.HANDLING)
            {
                refresh = true;
            }
            else if (_currencyName == "Upgrade Point Power" &&
                          UpgradeType == Enums.UpgradeType.POWER)
            {
                refresh = true;
            }
            else if (_currencyName == ECDS2017Wallet.GetBlueprintCurrencyName(m_currentCarData.CarType))
            {
                refresh = true;
            }

            if(refresh)
                GrabUpgradeData();
        }

        /// <summary>
        /// A public entry point for an external trigger to rebuild the row, for example after
        /// another row's upgrade changes the stat levels that lock this one.
        /// </summary>
        public void OnUpgradeCompletedEventHandler()
        {
            GrabUpgradeData();
        }



        /// <summary>
        /// Unity's Destroy takes effect at the end of the frame. The list is emptied immediately,
        /// so a later Clear will not destroy the same objects again.
        /// </summary>
        void Clear()
        {
            foreach (var item in m_runtimeObjs)
                Destroy(item);
            m_runtimeObjs.Clear();
        }

        void GrabUpgradeData()
        {
            Clear();


            //Grab Data from the Car
            int currentLevel = 0;

            // An UpgradeType outside these cases leaves currentLevel at 0.
            switch (this.UpgradeType)
            {
                case Enums.UpgradeType.POWER:
                    currentLevel = m_currentCarData.SpeedUpdadeLevel.StoredValue;
                    break;
                case Enums.UpgradeType.BRAKE:
                    currentLevel = m_currentCarData.BrakeUpgradeLevel.StoredValue;
                    break;

                case Enums.UpgradeType.HANDLING:
                    currentLevel = m_currentCarData.HandlingUpgradeLevel.StoredValue;
                    break;
            }


            // Set before the max check, so the header level is shown in both branches.
            HeaderCurrentLevelLabel.text = GetCurrentValue();



            // Stored levels start at 0. A level below GetMaxCarStat means another upgrade exists.
            // For example, with a maximum of 4, level 4 goes to the max-level branch.
            if (currentLevel < m_tweaksData.GetMaxCarStat(m_currentCarData.CarType, UpgradeType))
            {
                ParentNoMaxLevel.SetActive(true);
                ParentUnlock.SetActive(true);
                ParentMaxLevel.SetActive(false);



                m_upgradeData = m_tweaksData.GetUpgradeRequisitesForStatAndLevel(m_currentCarData.CarType, UpgradeType, currentLevel);
                // index counts stat-level prerequisites and selects their lock slot. childrenIndex
                // counts the prebuilt RequisitesChilds that have been reused so far.
                int index = 0;
                // Only the stat-level prerequisites can clear this flag. Currency, blueprint and
                // upgrade-point requirements never lock the row.
                bool isRequisitesFulFilled = true;
                int childrenIndex = 0;

                foreach (var requirement in m_upgradeData.Requirements)
                {
                    switch (requirement.RequirementType)
                    {
                        case Enums.CarUpgradeParameterType.NEEDED_BRAKE_LEVEL_AT:
                        case Enums.CarUpgradeParameterType.NEEDED_CONTROL_LEVEL_AT:
                        case Enums.CarUpgradeParameterType.NEEDED_POWER_LEVEL_AT:
                            {
                                if (requirement.IsFullFilled(m_theWallet, m_currentCarData) == false)
                                {
                                    isRequisitesFulFilled = false;
                                }

                                {
                                    GameObject lockGO = null;

                                    // Only the first two stat-level prerequisites get a lock item.
                                    // Later ones still advance index and can still clear
                                    // isRequisitesFulFilled, but they are not displayed.
                                    if (index == 0)
                                    {
                                        if (ChildLocks.Length > index && (ChildLocks[index] != null))
                                        {
                                            lockGO = ChildLocks[index];
                                        }
                                        else
                                        {
                                            lockGO = Instantiate(LockByStatPrefab, LockByStat1PlaceHolder.transform);
                                            m_runtimeObjs.Add(lockGO);
                                        }

                                    }
                                    else if (index == 1)
                                    {
                                        if (ChildLocks.Length > index && (ChildLocks[index] != null))
                                        {
                                            lockGO = ChildLocks[index];
                                        }
                                        else
                                        {
                                            lockGO = Instantiate(LockByStatPrefab, LockByStat2PlaceHolder.transform);
                                            m_runtimeObjs.Add(lockGO);
                                        }
                                    }

                                    if (lockGO != null)
                                    {
                                        var child = lockGO.GetComponent<LockByStatListItem>();
                                        child.SetRequirement(requirement, m_theWallet, m_currentCarData);

                                        lockGO.SetActive(true);
                                    }
                                    index++;

                                }

                            }
                            break;



                        // Showing one price button hides the other. If the list held both a hard
                        // and a soft price, the later entry would decide which button stays
                        // visible.
                        case Enums.CarUpgradeParameterType.HARD_CURRENCY:
                            {
                                HardCurrencyPurchaseButton.gameObject.SetActive(true);
                                HardCurrencyPurchasePriceLabel.text = requirement.Quantity.ToString();



                                SoftCurrencyPurchaseButton.gameObject.SetActive(false);
                            }
                            break;
                        case Enums.CarUpgradeParameterType.SOFT_CURRENCY:
                            {
                                HardCurrencyPurchaseButton.gameObject.SetActive(false);
                                SoftCurrencyPurchaseButton.gameObject.SetActive(true);
                                SoftCurrencyPurchasePriceLabel.text = requirement.Quantity.ToString();
                            }
                            break;
                        // All remaining types, such as blueprints and upgrade points, are shown as
                        // UpgradeRequirementStatListItem cards. childrenIndex advances only when a
                        // prebuilt child is reused, so once those run out, every further card is
                        // spawned and tracked.
                        default:
                            {
                                GameObject requisiteGO = null;

                                if (childrenIndex < RequisitesChilds.Length && (RequisitesChilds[childrenIndex] != null))
                                {
                                    requisiteGO = RequisitesChilds[childrenIndex];
                                    childrenIndex++;
                                }
                                else
                                {
                                    requisiteGO = Instantiate(RequisitePrefab, RequisitesPlaceHolder.transform);
                                    m_runtimeObjs.Add(requisiteGO);
                                }


                                var child = requisiteGO.GetComponent<UpgradeRequirementStatListItem>();
                                child.SetRequirement(requirement, m_theWallet, m_currentCarData.CarType);

                                requisiteGO.SetActive(true);

                            }
                            break;
                    }

                }


                {

                    {
                        // Two rewards are spawned on every rebuild, one for the stat gain and one
                        // for the rank increment. The next Clear destroys them.
                        var rewardGO = Instantiate(RewardPrefab, LevelPlaceHolder.transform);
                        m_runtimeObjs.Add(rewardGO);
                        var reward = rewardGO.GetComponent<RewardStatListItem>();
                        reward.SetStat(this.UpgradeType);

                        rewardGO = Instantiate(RewardPrefab, RankPlaceHolder.transform);
                        m_runtimeObjs.Add(rewardGO);
                        reward = rewardGO.GetComponent<RewardStatListItem>();
                        reward.SetRank(m_upgradeData.RankIncrement);
                    }


                    ParentMaxLevel.SetActive(false);

                    // The lock panel is drawn in addition to the unlock panel, which was activated
                    // above. It does not replace it.
                    ParentLock.SetActive(!isRequisitesFulFilled);

                    // Example: with one stat prerequisite, index is 1, so the first placeholder
                    // and the separator show while the second placeholder and the empty label stay
                    // hidden. With none, only the empty label shows.
                    LockByStat1PlaceHolder.SetActive(index > 0);
                    LockByStat2PlaceHolder.SetActive(index > 1);
                    LockBySeparator.SetActive(index > 0);
                    LockByEmptyStatsLabel.gameObject.SetActive(index == 0);




                    // Both buttons are made clickable without checking whether the player can
                    // afford the price; Consume decides that when clicked.
                    HardCurrencyPurchaseButton.interactable = true;
                    SoftCurrencyPurchaseButton.interactable = true;
                }
            }
            else
            {
                // At the maximum, the lock and purchase sections are hidden and only the max-level
                // panel remains.
                ParentUnlock.SetActive(false);
                ParentLock.SetActive(false);
                ParentNoMaxLevel.SetActive(false);
                ParentMaxLevel.SetActive(true);

                MaxLevelLabel.text = m_translationMgr.GetString("STR_MAX_LEVEL");
            }
        }
        /// <summary>
        /// Returns the header icon character for the three stats, or "?" for any other UpgradeType.
        /// </summary>
        string GetStatIcon()
        {
            switch (this.UpgradeType)
            {
                case Enums.UpgradeType.POWER:
                    return "G";
                case Enums.UpgradeType.BRAKE:
                    return "F";
                case Enums.UpgradeType.HANDLING:
                    return "H";
            }

            return "?";
        }

        /// <summary>
        /// Shows the level as 1-based "current/max". For example, stored level 0 with a maximum of
        /// 4 reads "1/5". An unknown UpgradeType gives "?/?".
        /// </summary>
        string GetCurrentValue()
        {
            var maxLevel = m_tweaksData.GetMaxCarStat(m_currentCarData.CarType, this.UpgradeType);

            switch (this.UpgradeType)
            {
                case Enums.UpgradeType.POWER:
                    return string.Format("{0}/{1}",
                                         m_currentCarData.SpeedUpdadeLevel.StoredValue + 1,
                                         maxLevel + 1);
                case Enums.UpgradeType.BRAKE:
                    return string.Format("{0}/{1}",
                                        m_currentCarData.BrakeUpgradeLevel.StoredValue + 1,
                                        maxLevel + 1);


                case Enums.UpgradeType.HANDLING:
                    return string.Format("{0}/{1}",
                                         m_currentCarData.HandlingUpgradeLevel.StoredValue + 1,
                                         maxLevel + 1);

            }


            return "?/?";
        }
    }
}
