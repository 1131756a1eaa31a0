using System;
using GameLibrary.Core.SaveGame.Data;

namespace GameLibrary.Gameplay.Rewards.Addons.Data.Implementation
{
    /// <summary>
    /// A quantity of one wallet currency ("Hard", "Soft"...).
    /// </summary>
    [Serializable]
    public class RewardItemCurrency : RewardItem
    {
        public string CurrencyName;
        public uint Quantity;

        public override void Give(Wallet _wallet, uint _multiplier)
        {
            _wallet.EarnOfCurrency(CurrencyName, Quantity * _multiplier);
        }
    }
}
