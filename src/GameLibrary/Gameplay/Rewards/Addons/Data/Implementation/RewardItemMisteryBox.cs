using System;
using System.Collections.Generic;
using GameLibrary.Core.SaveGame.Data;

namespace GameLibrary.Gameplay.Rewards.Addons.Data.Implementation
{
    /// <summary>
    /// A crate: it gives every reward it holds.
    /// </summary>
    [Serializable]
    public class RewardItemMisteryBox : RewardItem
    {
        public List<RewardItem> Rewards = new List<RewardItem>();

        /// <summary>
        /// Rolls the contents in place, so the crate stays the same object.
        /// </summary>
        public override RewardItem Roll()
        {
            for (int l_index = 0; l_index < Rewards.Count; ++l_index)
            {
                Rewards[l_index] = Rewards[l_index].Roll();
            }
            return this;
        }

        public override void Give(Wallet _wallet, uint _multiplier)
        {
            foreach (RewardItem l_reward in Rewards)
            {
                l_reward.Give(_wallet, _multiplier);
            }
        }
    }
}
