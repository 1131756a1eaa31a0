using System.Linq;
using DRATAVIO.ECDS2017.Config;
using DRATAVIO.ECDS2017.Gameplay;
using DRATAVIO.ECDS2017.Gameplay.RepositionPlayerTool;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Core.App;
using GameLibrary.Core.Utils;
using GameLibrary.Gameplay.Rewards.Addons;
using GameLibrary.Gameplay.Rewards.Addons.Config;
using GameLibrary.Gameplay.Rewards.SaveGame.Data;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DRATAVIO.ECDS2017.UI.Windows
{
    public class C06_ActionPhaseWindowViewController : GameLibrary.Core.UI.Windows.ViewController.NavigationWindowViewController
    {
        /* The reward notification UI element; shown when rewards are available to claim; can be null */
        public GameObject RewardNotificationGO;
        /* The reward count label; can be null */
        public TMP_Text RewardNotificationCountLabel;
        /* The speed units label; can be null */
        public TMP_Text SpeedUnitsLabel;
        /* The dashboard inputs that contain references to the UI elements; can be null */
        public RCC_DashboardInputs DashboardInputs;

        [Header("Inventory Full")]
        /* The inventory full parent GO; can be null */
        public GameObject InventoryFullParent;
        /* The inventory full label; can be null */
        public TMP_Text InventoryFullLabel;

        [Header("Box Materials")]
        /* The box materials; can be null but not recommended */
        public Material[] BoxMaterials;


        /* camera target used to switch between third/first person cameras */
        private RCC_Camera m_RCCCamera;

        /* the car repositioning component */
        private AxesRepositionCarBehaviour m_reposition;

        /* the car controller */
        private RCC_CarControllerV3 m_carController;

        /* Data coming from the Reward Addon config */
        private RewardBackendAddonConfig m_theRewardAddonConfig;

        /* Data coming from the Reward Addon user data */
        private RewardAddonUserData m_theRewardUserData;

        /* The slot; used in FTUE */
        private ECDS2017Slot m_theSlot;

        /* (non-Javadoc)
         * @see GameLibrary.Core.UI.Windows.ViewController.NavigationWindowViewController#DoTranslateImpl()
         */
        protected override void DoTranslateImpl()
        {
            base.DoTranslateImpl();
            switch (((ECDS2017AppConfig)GameApp.Instance.AppData).Units)
            {
                case ECDS2017AppConfig.DisplayUnits.KmH:
                    SpeedUnitsLabel.text = m_translationMgr.GetString("STR_KM_H");
                    break;
                case ECDS2017AppConfig.DisplayUnits.MpH:
                    SpeedUnitsLabel.text = m_translationMgr.GetString("STR_M_H");
                    break;
                default:
                    SpeedUnitsLabel.text = "Unknown";
                    break;
            }

            // Translate other labels
            InventoryFullLabel.text = m_translationMgr.GetString("STR_FULL_INVENTORY");
        }

        /* (non-Javadoc)
         * @see GameLibrary.Core.UI.Views.ViewController.ViewController#OnPreShow()
         */
        protected override void OnPreShow(bool _forward)
        {
            base.OnPreShow(_forward);

            // Get the reward config
            GameApp app = GameApp.Instance;
            RewardBackendAddon rewardBackendAddon =
                (RewardBackendAddon) app.GetAddon<GameLibrary.Core.Addons.Interfaces.IBackendAddon>(RewardBackendAddon.ADDON_TOKEN);
            if (rewardBackendAddon != null)
            {
                m_theRewardAddonConfig = rewardBackendAddon.AddonConfig as RewardBackendAddonConfig;
                if (m_theRewardAddonConfig != null)
                {
                    m_theRewardAddonConfig.OnPickUpEvent.AddListener(OnPickUpEventHandler);
                    m_theRewardAddonConfig.OnStartUnlockEvent.AddListener(OnStartUnlockEventHandler);
                }
            }

            m_theRewardUserData =
                GameApp.Instance.UserMgr.GetCurrentUser.GetAddonData(RewardBackendAddon.ADDON_TOKEN) as RewardAddonUserData;

            m_theSlot = app.UserMgr.GetCurrentUser.GetCurrentSlot<ECDS2017Slot>();
            m_theSlot.RewardShowFreeRoam = true;

            UpdateRewardCounter();
        }

        /* (non-Javadoc)
         * @see GameLibrary.Core.UI.Views.ViewController.ViewController#OnShow()
         */
        protected override void OnShow()
        {
            base.OnShow();

            // We need to re-init our head-up-display again, because the loaded car was loaded at
            // a different point of time, and therefore the old display will not be valid anymore
            // (old car object is destroyed when new car is instantiated)
            if (DashboardInputs != null)
            {
                DashboardInputs.carController = FindObjectsOfType(typeof(RCC_CarControllerV3)).FirstOrDefault() as RCC_CarControllerV3;
            }
            else
            {
#if UNITY_EDITOR
                Debug.LogWarning("[Dashboard Inputs not set - HUD not working!]");
#endif
            }
        }

        /* (non-Javadoc)
         * @see GameLibrary.Core.UI.Views.ViewController.ViewController#OnHide()
         */
        protected override void OnHide()
        {
            m_theRewardUserData = null;

            if (m_theRewardAddonConfig != null)
            {
                m_theRewardAddonConfig.OnStartUnlockEvent.RemoveListener(OnStartUnlockEventHandler);
                m_theRewardAddonConfig.OnPickUpEvent.RemoveListener(OnPickUpEventHandler);
                m_theRewardAddonConfig = null;
            }

            m_theSlot = null;

            base.OnHide();
        }

        /* Handler method called from ActionPhaseScene when the car is spawned; safe to retrieve actual data from car */
        public void OnActionPhaseSceneLoaded()
        {
            // Get cars in scene
            object[] objectInScene = FindObjectsOfType(typeof(CarLoader));
            CarLoader carLoader;
            for (int i = 0, cLength = objectInScene.Length; i < cLength; i++)
            {
                carLoader = objectInScene[i] as CarLoader;
                if (carLoader != null)
                {
                    m_RCCCamera = carLoader.RCCCameraTarget;
                }
                if (m_RCCCamera != null)
                    break;
            }
        }

        /// <summary>
        /// Changes the RCC Main camera view
        /// </summary>
        public void ChangeCamera()
        {
            if (m_RCCCamera != null)
            {
                m_RCCCamera.ChangeCamera();
            }
        }

        /// <summary>
        /// Repairs the palyer car
        /// </summary>
        public void RepairCar()
        {
            if (m_RCCCamera != null && m_carController == null)
            {
                m_carController = m_RCCCamera._playerCar.GetComponent<RCC_CarControllerV3>();
            }
#if UNITY_EDITOR
            if (m_carController == null)
                Debug.LogError("[Car controller null when I tried to repair it]");
#endif
            m_carController.repairNow = true;
        }

        /* Handler method for the OnPickUpEvent */
        private void OnPickUpEventHandler()
        {
            if (m_theSlot.FTUE_B01_Rewards || m_theSlot.FTUE_C03_Upgrade)
                m_theSlot.FTUE_Box_Counter++;

            if (m_theSlot != null)
            {
                bool saveNeeded = false;

                if (m_theSlot.FTUE_Box_Counter >= 1 && m_theSlot.FTUE_B01_Rewards)
                {
                    m_theSlot.FTUE_B01_Rewards = false;
                    saveNeeded = true;
                }
                if (m_theSlot.FTUE_Box_Counter >= 1 && m_theSlot.FTUE_C03_Upgrade)
                {
                    m_theSlot.FTUE_C03_Upgrade = false;
                    saveNeeded = true;
                }

                if (saveNeeded)
                {
                    GameApp.Instance.RequestSaveGame(null);
                }
            }

            UpdateRewardCounter();
        }

        /* Updates the reward counter */
        private void UpdateRewardCounter()
        {
            if (m_theRewardUserData != null)
            {
                int pendingRewardCount = m_theRewardUserData.PendingRewardCount;
                UpdateBoxMaterials(pendingRewardCount < m_theRewardAddonConfig.AvailableQueueSlots ? 1 : 0);
                RewardNotificationCountLabel.text = pendingRewardCount.ToString();

                RewardNotificationGO.SetActive(pendingRewardCount > 0);
            }
        }

        /* Handler method for the OnStartUnlockEvent */
        private void OnStartUnlockEventHandler()
        {
            UpdateRewardCounter();
        }
        
        /* Updates the box materials */
        private void UpdateBoxMaterials(float _opacity)
        {
            InventoryFullParent.SetActive(_opacity < 1);
            foreach (Material material in BoxMaterials)
            {
                material.SetFloat("_Opacity", _opacity);
            }
        }
    }
}
