using System;
using System.Text.Json.Serialization;
using System.Collections.Generic;
using System.Linq;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.SaveGame.Data;
using GameLibrary.Gameplay.Rewards.Addons;
using GameLibrary.Gameplay.Rewards.Addons.Data;

namespace GameLibrary.Gameplay.Rewards.SaveGame.Data
{
    /// <summary>
    /// The user's crates: those held until claimed (waiting or unlocking) and the gacha offers,
    /// the first of which is the current one.
    /// </summary>
    [Serializable]
    public class RewardAddonUserData : AddonUserData
    {
        public List<RewardUnlocker> Pending2ClaimRewards = new List<RewardUnlocker>();
        public List<GachaUnlocker> GachaInventory = new List<GachaUnlocker>();

        [JsonIgnore]
        public int PendingRewardCount
        {
            get
            {
                return Pending2ClaimRewards.Count;
            }
        }

        /// <summary>
        /// Holds the reward, rolled, until it is claimed.
        /// </summary>
        public void AddPending2ClaimReward(RewardItem _reward, bool _shouldGiveDoubleQuantity)
        {
            Pending2ClaimRewards.Add(new RewardUnlocker { Reward = _reward.Roll(), ShouldGiveDoubleQuantity = _shouldGiveDoubleQuantity });
        }

        public void RemovePending2ClaimReward(RewardItem _reward)
        {
            Pending2ClaimRewards.RemoveAll(_unlocker => _unlocker.Reward == _reward);
            GameApp.Instance.RequestSaveGame(null);
        }

        /// <summary>
        /// Gives the crate once its unlock time has run out; false before.
        /// </summary>
        public bool ClaimRewardFromUnlocker(RewardUnlocker _unlocker)
        {
            if (!_unlocker.CanBeClaim)
            {
                return false;
            }
            Give(_unlocker);
            return true;
        }

        /// <summary>
        /// Gives a bought gacha's crate (false when it was not bought) and replaces the offer.
        /// </summary>
        public bool ClaimGachaFromUnlocker(GachaUnlocker _gacha)
        {
            if (!Pending2ClaimRewards.Any(_unlocker => _unlocker.Reward == _gacha.Reward))
            {
                return false;
            }
            Give(_gacha);
            GachaInventory.Remove(_gacha);
            ((RewardBackendAddon)GameApp.Instance.GetAddon<IBackendAddon>(RewardBackendAddon.ADDON_TOKEN)).FillGachaInventory(this);
            return true;
        }

        private static void Give(RewardUnlocker _unlocker)
        {
            _unlocker.Reward.Give(GameApp.Instance.UserMgr.GetCurrentUser.Wallet, _unlocker.ShouldGiveDoubleQuantity ? 2u : 1u);
        }
    }
}
