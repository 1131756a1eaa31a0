/*
 * Runs the box-opening overlay shared by gacha purchases and reward unlockers, in three stages
 * shown by toggling TapToOpenGO, TapToRevealGO and ResumeGO. SetUnlocker must be called first: it
 * stores the unlocker, builds the resume list with every reward in the mystery box and shows the
 * tap-to-open stage. Each tap then reveals one reward; after the last one, or on a fast-reveal
 * tap, the resume list appears. OnTapContinueClick claims through the user's reward data, hides
 * the overlay, raises OnContinueEvent and destroys the item objects it created.
 */
using DRATAVIO.ECDS2017.Analytics;
using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.Gameplay.Rewards;
using DRATAVIO.ECDS2017.UI.Components;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Localization;
using GameLibrary.Core.UI.Windows.Utils;
using GameLibrary.Core.Utils;
using GameLibrary.Gameplay.Rewards.Addons;
using GameLibrary.Gameplay.Rewards.Addons.Config;
using GameLibrary.Gameplay.Rewards.Addons.Data;
using GameLibrary.Gameplay.Rewards.Addons.Data.Implementation;
using GameLibrary.Gameplay.Rewards.SaveGame.Data;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace DRATAVIO.ECDS2017.UI.Windows.Components.B01_Rewards
{
    public class BoxOpenerProxy : LocalizableMonoBehaviour
    {
        #region NestedTypes
        [Serializable]
        public class ContinueEvent : UnityEvent { }
        #endregion

        [Header("Common")]
        public AvailableCars AvailableCars;
        public ContinueEvent OnContinueEvent = new ContinueEvent();

        [Header("Tap To Open")]
        public GameObject TapToOpenGO;
        public TMP_Text HeaderTitleLabel;
        public TMP_Text HeaderSubTitleLabel;
        public TMP_Text TapToOpenLabel;
        public TMP_Text ItemCountLabel;

        public MisteryBoxVisual MisteryBox;

        [Header("Reveal Items")]
        public GameObject TapToRevealGO;
        public GameObject RevealItemPrefab;
        public Transform RevealItemParent;
        public TMP_Text OpenFasterLabel;

        [Header("Resume")]
        public GameObject ResumeGO;
        public GameObject ResumeItemPrefab;
        public Transform ResumeItemParent;
        public TMP_Text ContinueLabel;

        [Header("Analytics")]
        public ItemClaimedFireAnalytics ResumeAnalytics;

        private RewardUnlocker m_unlocker;
        /// <summary>
        /// Index of the next reward to reveal; Clear resets it to 0.
        /// </summary>
        private int m_revealIndex;
        /// <summary>
        /// Only the reward revealed last exists at any time; each reveal destroys the one before
        /// it.
        /// </summary>
        private GameObject m_revealGO;
        private List<GameObject> m_resumeRewards = new List<GameObject>();
        /// <summary>
        /// Set by the caller. It only decides whether claim analytics are prepared and fired, while
        /// the claim path follows the unlocker's runtime type.
        /// </summary>
        private bool m_isGacha;

        #region
        protected override void DoTranslateImpl()
        {
            HeaderTitleLabel.text = m_translationMgr.GetString("STR_NEW_CRATE_UNLOCKED");
            HeaderSubTitleLabel.text = m_translationMgr.GetString("STR_GACHA_OPEN_NOW");
            TapToOpenLabel.text = m_translationMgr.GetString("STR_GACHA_TAP_TO_OPEN");
            ContinueLabel.text = m_translationMgr.GetString("STR_CONTINUE_BUTTON");
        }
        #endregion

        private void Awake()
        {
        }

        /// <summary>
        /// m_unlocker is assigned before the resume list is built, because LoadItemProxy reads its
        /// double-quantity flag.
        /// </summary>
        public void SetUnlocker(RewardUnlocker _unlocker, bool _isGacha)
        {
            m_unlocker = _unlocker;
            m_isGacha = _isGacha;

            // The reward must be a RewardItemMisteryBox, or this cast throws.
            RewardItemMisteryBox theMysteryBox = (RewardItemMisteryBox)_unlocker.Reward;
            if (!m_isGacha)
            {
                ResumeAnalytics.Reward = theMysteryBox;
                ResumeAnalytics.IsX2 = m_unlocker.ShouldGiveDoubleQuantity;
            }

            // Destroys the objects of any earlier opening and resets the reveal index before the
            // new list is built.
            Clear();
            ItemCountLabel.text = theMysteryBox.Rewards.Count.ToString();
            foreach (RewardItem item in theMysteryBox.Rewards)
            {
                m_resumeRewards.Add(LoadItemProxy(ResumeItemPrefab, ResumeItemParent, item));
            }

            RewardBackendAddon theRewardBackend = GameApp.Instance.GetAddon<GameLibrary.Core.Addons.Interfaces.IBackendAddon>(RewardBackendAddon.ADDON_TOKEN) as RewardBackendAddon;
            ECDS2017RewardSpawner theSpawner = (ECDS2017RewardSpawner)((RewardBackendAddonConfig)theRewardBackend.AddonConfig).SpawnManager;
            MisteryBox.SetSprites(theSpawner.SelectSprite(_unlocker.Reward));
            MisteryBox.StartSmallOpenAnimation();

            TapToOpenGO.SetActive(true);
            TapToRevealGO.SetActive(false);
            ResumeGO.SetActive(false);

            // Activating the proxy's own GameObject shows the overlay; OnTapContinueClick hides it
            // again.
            this.gameObject.SetActive(true);
        }

        public void OnPlayFullOpenAnimationClick()
        {
            MisteryBox.StartFullOpenAnimation();
        }

        /// <summary>
        /// Opening the box is the same as revealing the first reward.
        /// </summary>
        public void OnTapToOpenClick()
        {
            OnTapToRevealClick();
        }
        public void OnFastRevealClick()
        {
            TapToOpenGO.SetActive(false);
            TapToRevealGO.SetActive(false);
            ResumeGO.SetActive(true);
        }
        /// <summary>
        /// Example with three rewards: taps show rewards 0, 1 and 2, and the fourth tap finds index
        /// 3 &gt;= 3 and switches to the resume view.
        /// </summary>
        public void OnTapToRevealClick()
        {
            RewardItemMisteryBox theRewardItemBox = (RewardItemMisteryBox)m_unlocker.Reward;
            if (m_revealIndex >= theRewardItemBox.Rewards.Count)
            {
                OnFastRevealClick();
            }
            else
            {
                if (m_revealGO != null)
                {
                    GameObject.Destroy(m_revealGO);
                }
                m_revealGO = LoadItemProxy(RevealItemPrefab, RevealItemParent, theRewardItemBox.Rewards[m_revealIndex]);

                // The reveal is centred in its parent, whatever position the prefab has.
                m_revealGO.transform.localPosition = Vector3.zero;
                m_revealGO.GetComponent<RewardCarItemProxy>().StartAnimation();

                m_revealIndex++;

                TapToOpenGO.SetActive(false);
                TapToRevealGO.SetActive(true);
                ResumeGO.SetActive(false);
            }
        }

        /// <summary>
        /// Claiming must succeed before anything else happens. On failure the overlay stays open
        /// with m_unlocker kept, so the player can tap again.
        /// </summary>
        public void OnTapContinueClick()
        {
            #region SaveGameManagement
            RewardAddonUserData userData = (RewardAddonUserData)GameApp.Instance.UserMgr.GetCurrentUser.GetAddonData(RewardBackendAddon.ADDON_TOKEN);

            GachaUnlocker gacha = m_unlocker as GachaUnlocker;
            if (gacha != null)
            {
                if (!userData.ClaimGachaFromUnlocker(gacha))
                {
                    return;
                }
            }
            else
            {
                if (!userData.ClaimRewardFromUnlocker(m_unlocker))
                {
                    return;
                }
            }

     
            // Clears the pending entry that PurchaseGacha added before the opening.
            userData.RemovePending2ClaimReward(m_unlocker.Reward);
            #endregion

            this.gameObject.SetActive(false);
            if (!m_isGacha)
            {
                //Si no es gacha, enviamos la analítica de reclamar recompensa
                ResumeAnalytics.OnClick();
            }
            // Raised after the overlay is hidden but before Clear and before m_unlocker is set to
            // null.
            OnContinueEvent.Invoke();

            Clear();
            m_unlocker = null;
        }

        private void Clear()
        {
            m_revealIndex = 0;
            if (m_revealGO != null)
            {
                GameObject.Destroy(m_revealGO);
                m_revealGO = null;
            }
            foreach (GameObject go in m_resumeRewards)
            {
                GameObject.Destroy(go);
            }
            m_resumeRewards.Clear();
        }

        /// <summary>
        /// SetParent with false keeps the prefab's local layout under the new parent. The
        /// double-quantity flag is read from m_unlocker, so it must already be set.
        /// </summary>
        private GameObject LoadItemProxy(GameObject _prefab, Transform _parent, RewardItem _reward)
        {
            GameObject go = GameObject.Instantiate(_prefab);
            go.transform.SetParent(_parent, false);
            RewardCarItemProxy theItemProxy = go.GetComponent<RewardCarItemProxy>();
            theItemProxy.SetReward(_reward, m_unlocker.ShouldGiveDoubleQuantity, AvailableCars);
            return go;
        }
    }
}
