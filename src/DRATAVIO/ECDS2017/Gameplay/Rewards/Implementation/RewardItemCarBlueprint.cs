/*
 * Credits blueprints of one car to a wallet when the reward is given.
 */
using System;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Core.SaveGame.Data;
using GameLibrary.Gameplay.Rewards.Addons.Data;

namespace DRATAVIO.ECDS2017.Gameplay.Rewards.Implementation
{
    /// <summary>
    /// Blueprints of a car.
    /// </summary>
    [Serializable]
    public class RewardItemCarBlueprint : RewardItem
    {
        public CarType Type;
        public uint Quantity;

        public override void Give(Wallet _wallet, uint _multiplier)
        {
            // The credit's result is ignored; Quantity 5 with multiplier 2 gives 10 blueprints of
            // the Type car.
            _wallet.EarnOfCurrency(ECDS2017Wallet.GetBlueprintCurrencyName(Type), Quantity * _multiplier);
        }
    }
}
