using System;
using System.Linq;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Windows.Utils;
using GameLibrary.Gameplay.Rewards.Addons;
using GameLibrary.Gameplay.Rewards.Addons.Data;
using GameLibrary.Gameplay.Rewards.SaveGame.Data;
using GameLibrary.OnLine.Time.Utils;
using GameLibrary.Revenue.Ads.Addons;
using GameLibrary.Revenue.Ads.Addons.Config;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace GameLibrary.Gameplay.Rewards.UI.Windows.Components
{
    /// <summary>
    /// An unlocking crate: its countdown, refreshed as the seconds go by, the claim once it is
    /// ready (doubled after a video), and the skips, with hard currency or a video, that make it
    /// ready at once.
    /// </summary>
    public class RewardUnlockerProxy : ProxyListItem<RewardUnlocker>
    {
        public TMP_Text CountDownTimerLabel;
        public Button VideoSkipButton;

        private int m_shownSeconds = -1;
        private RevenueAdsAddonConfig m_adsConfig;
        private Action m_onVideoWatched;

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
                VideoSkipButton.gameObject.SetActive(!Item.CanBeClaim);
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

        public void VideoSkipClick()
        {
            ShowVideo(SkipTime);
        }

        /// <summary>
        /// Once the video is watched, claims the crate with double quantities.
        /// </summary>
        public void VideoX2Click()
        {
            ShowVideo(() =>
            {
                Item.ShouldGiveDoubleQuantity = true;
                GameApp.Instance.RequestSaveGame(null);
                FreeClaimClick();
            });
        }

        /// <summary>
        /// Shows an incentivized video of the first ads addon; _onWatched runs when the ad says the
        /// reward is earned.
        /// </summary>
        private void ShowVideo(Action _onWatched)
        {
            RevenueAdsAddon l_ads = GameApp.Instance.GetAddons<RevenueAdsAddon>().FirstOrDefault();
            if (Item == null || l_ads == null)
            {
                return;
            }
            m_adsConfig = (RevenueAdsAddonConfig)l_ads.AddonConfig;
            m_onVideoWatched = _onWatched;
            m_adsConfig.OnIncentivizedAdShouldGiveRewardEvent.AddListener(OnIncentivizedAdShouldGiveRewardEventHandler);
            if (!l_ads.ShowIncentivizedAd())
            {
                m_adsConfig.OnIncentivizedAdShouldGiveRewardEvent.RemoveListener(OnIncentivizedAdShouldGiveRewardEventHandler);
            }
        }

        private void OnIncentivizedAdShouldGiveRewardEventHandler(bool _giveReward, string _adTag)
        {
            m_adsConfig.OnIncentivizedAdShouldGiveRewardEvent.RemoveListener(OnIncentivizedAdShouldGiveRewardEventHandler);
            if (_giveReward)
            {
                m_onVideoWatched();
            }
        }
    }
}
