using System;
using GameLibrary.Core.SaveGame.Data;

namespace GameLibrary.Gameplay.Rewards.Addons.Data.Implementation
{
    /// <summary>
    /// A currency reward of Quantity times a multiplier rolled between MinMultiplier and
    /// MaxMultiplier (both included).
    /// </summary>
    [Serializable]
    public class RewardItemRangeCurrency : RewardItem
    {
        public string CurrencyName;
        public uint Quantity;
        public int MinMultiplier;
        public int MaxMultiplier;

        /// <summary>
        /// A plain currency reward with the rolled quantity.
        /// </summary>
        public override RewardItem Roll()
        {
            return new RewardItemCurrency
            {
                AnalyticsId = AnalyticsId,
                CurrencyName = CurrencyName,
                Quantity = Quantity * (uint)UnityEngine.Random.Range(MinMultiplier, MaxMultiplier + 1)
            };
        }

        public override void Give(Wallet _wallet, uint _multiplier)
        {
            Roll().Give(_wallet, _multiplier);
        }
    }
}
