using System;
using GameLibrary.Core.SaveGame.Data;

namespace GameLibrary.Gameplay.Rewards.Addons.Data
{
    /// <summary>
    /// Something a user can be given: a crate or one of the things a crate holds. It is saved
    /// with the user.
    /// </summary>
    [Serializable]
    public abstract class RewardItem
    {
        public string AnalyticsId;
        public int SpawnPointId;
        public int RequiredTime2UnlockInSeconds;

        /// <summary>
        /// The item as the user will get it: its random parts are rolled here, once.
        /// </summary>
        public virtual RewardItem Roll()
        {
            return this;
        }

        /// <summary>
        /// Credits the item to the wallet, its quantity times _multiplier.
        /// </summary>
        public abstract void Give(Wallet _wallet, uint _multiplier);
    }
}
