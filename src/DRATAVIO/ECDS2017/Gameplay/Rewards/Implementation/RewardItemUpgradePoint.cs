/*
 * Credits upgrade points of one stat to a wallet when the reward is given.
 */
using System;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Core.SaveGame.Data;
using GameLibrary.Gameplay.Rewards.Addons.Data;

namespace DRATAVIO.ECDS2017.Gameplay.Rewards.Implementation
{
    /// <summary>
    /// Upgrade points of one stat.
    /// </summary>
    [Serializable]
    public class RewardItemUpgradePoint : RewardItem
    {
        public UpgradeType Type;
        public uint Quantity;

        public override void Give(Wallet _wallet, uint _multiplier)
        {
            // BRAKE and HANDLING get their own currencies; every other value, INVALID included,
            // falls to power points.
            string l_currency = Type == UpgradeType.BRAKE ? ECDS2017Wallet.UPGRADE_POINT_BRAKE : Type == UpgradeType.HANDLING ? ECDS2017Wallet.UPGRADE_POINT_HANDLING : ECDS2017Wallet.UPGRADE_POINT_POWER;
            // Quantity 5 with multiplier 3 credits 15 points.
            _wallet.EarnOfCurrency(l_currency, Quantity * _multiplier);
        }
    }
}
