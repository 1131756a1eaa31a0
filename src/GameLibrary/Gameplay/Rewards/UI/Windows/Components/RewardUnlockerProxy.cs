using System;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Windows.Utils;
using GameLibrary.Gameplay.Rewards.Addons;
using GameLibrary.Gameplay.Rewards.Addons.Data;
using GameLibrary.Gameplay.Rewards.SaveGame.Data;
using GameLibrary.OnLine.Time.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace GameLibrary.Gameplay.Rewards.UI.Windows.Components
{
    /// <summary>
    /// An unlocking crate: its countdown, refreshed as the seconds go by, the claim once it is
    /// ready, and the skips that make it ready at once.
    /// </summary>
    public class RewardUnlockerProxy : ProxyListItem<RewardUnlocker>
    {
        public TMP_Text CountDownTimerLabel;
        public Button VideoSkipButton;

        private int m_shownSeconds = -1;

        protected override void SetDataImpl()
        {
            UpdateUIState();
        }

        protected virtual void UpdateUIState()
        {
            if (Item != null)
            {
                m_shownSeconds = GetPendingSeconds();
                CountDownTimerLabel.text = TimeUtils.GetDisplayTime(TimeSpan.FromSeconds(m_shownSeconds));
            }
        }

        private void Update()
        {
            if (Item != null && GetPendingSeconds() != m_shownSeconds)
            {
                UpdateUIState();
            }
        }

        private int GetPendingSeconds()
        {
            return (int)Math.Ceiling(Item.RealPendingTime.TotalSeconds);
        }

        /// <summary>
        /// Claims the ready crate and empties the slot.
        /// </summary>
        public virtual void FreeClaimClick()
        {
            RewardAddonUserData l_data = ((RewardBackendAddon)GameApp.Instance.GetAddon<IBackendAddon>(RewardBackendAddon.ADDON_TOKEN)).GetUserData();
            if (Item != null && l_data.ClaimRewardFromUnlocker(Item))
            {
                l_data.RemovePending2ClaimReward(Item.Reward);
                SetData(m_owner, null);
                m_owner.Refresh();
            }
        }

        /// <summary>
        /// Makes the crate ready for one hard currency per minute still to wait.
        /// </summary>
        public void PayHardCurrencyClick()
        {
            if (Item != null && GameApp.Instance.UserMgr.GetCurrentUser.Wallet.SpendOfCurrency("Hard", (uint)Math.Ceiling(Item.RealPendingTime.TotalMinutes)))
            {
                SkipTime();
            }
        }

        private void SkipTime()
        {
            Item.SkipTime();
            GameApp.Instance.RequestSaveGame(null);
            UpdateUIState();
        }
    }
}
