/*
 * Shows one free-roam reward slot, either as an empty placeholder or as a mystery box with unlock
 * and open-now labels. OnEnable fetches the reward spawn manager and the translation manager from
 * the app's addons and listens for language changes, and OnDisable drops both and removes the
 * listener. UpdateUIState picks the empty or the filled view from Item and sets the box sprites,
 * and the translation handler runs it again so the labels follow the new language.
 */
using DRATAVIO.ECDS2017.Gameplay.Rewards;
using DRATAVIO.ECDS2017.UI.Components;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Addons;
using GameLibrary.Core.UI.Localization;
using GameLibrary.Core.Utils;
using GameLibrary.Gameplay.Rewards.Addons;
using GameLibrary.Gameplay.Rewards.Addons.Config;
using GameLibrary.Gameplay.Rewards.UI.Windows.Components;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace DRATAVIO.ECDS2017.UI.Windows.Components.B01_Rewards
{
    public class ECDS2017RewardItemProxy : RewardItemProxy
    {
        public GameObject EmptyParent;
        public TMP_Text EmptyLabel;

        public GameObject HaveParent;
        public TMP_Text UnlockLabel;
        public TMP_Text OpenNowLabel;

        public MisteryBoxVisual MisteryBox;

        private ECDS2017RewardSpawner m_spawnMgr;

        protected override void OnEnable()
        {
            base.OnEnable();
            if (GameApp.IsInstanceValid)
            {
                GameApp app = GameApp.Instance;
                RewardBackendAddon rewardBackendAddon = app.GetAddon<GameLibrary.Core.Addons.Interfaces.IBackendAddon>(RewardBackendAddon.ADDON_TOKEN) as RewardBackendAddon;
                if (rewardBackendAddon != null)
                {
                    // The result is null when the addon's spawn manager is not an
                    // ECDS2017RewardSpawner, and the box sprites are then left as they are.
                    m_spawnMgr = ((rewardBackendAddon.AddonConfig as RewardBackendAddonConfig).SpawnManager as ECDS2017RewardSpawner);
                }

                UIBackendAddon uiBackendAddon = app.GetAddon<GameLibrary.Core.Addons.Interfaces.IBackendAddon>(UIBackendAddon.ADDON_TOKEN) as UIBackendAddon;
                if (uiBackendAddon != null)
                {
                    // Replaces the inherited translation manager with the UI addon's one, so the
                    // listener added here is the one OnDisable removes.
                    m_translationMgr = uiBackendAddon.TranslationMgr;
                    if (m_translationMgr != null)
                    {
                        m_translationMgr.OnChangeTranslationEvent.AddListener(OnChangeTranslationEventHandler);
                    }
                }
            }
        }
        protected override void OnDisable()
        {
            if (m_translationMgr != null)
            {
                m_translationMgr.OnChangeTranslationEvent.RemoveListener(OnChangeTranslationEventHandler);
                m_translationMgr = null;
            }
            m_spawnMgr = null;
            base.OnDisable();
        }

        protected override void UpdateUIState()
        {
            base.UpdateUIState();
            bool empty = Item == null;
            EmptyParent.SetActive(empty);
            EmptyLabel.text = m_translationMgr.GetString("STR_FREE_ROAM_EMPTY_SLOT");
            HaveParent.SetActive(!empty);
            OpenNowLabel.text = m_translationMgr.GetString("STR_FREE_ROAM_OPEN_NOW");
            UnlockLabel.text = m_translationMgr.GetString("STR_FREE_ROAM_UNLOCK");

            // Sprites are only set for a filled slot with a spawn manager; an empty slot shows
            // just the placeholder.
            if (!empty && m_spawnMgr != null)
            {
                MisteryBox.SetSprites(m_spawnMgr.SelectSprite(Item));
            }
        }

        /// <summary>
        /// Stores the manager passed with the event before refreshing, so the labels are looked up
        /// in the new language.
        /// </summary>
        private void OnChangeTranslationEventHandler(TranslationManager _translationMgr)
        {
            m_translationMgr = _translationMgr;
            UpdateUIState();
        }
    }
}
