using System;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.SaveGame.Data;

namespace DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.CarUpgrade
{
    /// <summary>
    /// One requirement of an upgrade or of a car purchase: another stat at level Quantity
    /// (one-based), or Quantity of a currency, blueprints of the car or upgrade points.
    /// </summary>
    [Serializable]
    public class Requirement
    {
        public CarUpgradeParameterType RequirementType;
        public int Quantity;

        /// <summary>
        /// With _showNotEnough true, a short soft or hard price opens the not-enough-currency
        /// popup.
        /// </summary>
        public bool IsFullFilled(ECDS2017Wallet _wallet, CarData _carData, bool _showNotEnough = false)
        {
            switch (RequirementType)
            {
                case CarUpgradeParameterType.NEEDED_BRAKE_LEVEL_AT:
                    return _carData.BrakeUpgradeLevel.StoredValue + 1 >= Quantity;
                case CarUpgradeParameterType.NEEDED_CONTROL_LEVEL_AT:
                    return _carData.HandlingUpgradeLevel.StoredValue + 1 >= Quantity;
                case CarUpgradeParameterType.NEEDED_POWER_LEVEL_AT:
                    return _carData.SpeedUpdadeLevel.StoredValue + 1 >= Quantity;
                default:
                    return _wallet.HasOfCurrencyAtLeast(GetCurrencyName(_carData.CarType), (uint)Quantity, _showNotEnough);
            }
        }

        /// <summary>
        /// The wallet currency this requirement costs, or null for a level requirement.
        /// </summary>
        public string GetCurrencyName(CarType _carType)
        {
            switch (RequirementType)
            {
                case CarUpgradeParameterType.SOFT_CURRENCY:
                    return ECDS2017Wallet.SOFT_CURRENCY;
                case CarUpgradeParameterType.HARD_CURRENCY:
                    return ECDS2017Wallet.HARD_CURRENCY;
                case CarUpgradeParameterType.BLUEPRINT:
                    return ECDS2017Wallet.GetBlueprintCurrencyName(_carType);
                case CarUpgradeParameterType.NEED_BRAKE_UPGRADE_POINT:
                    return ECDS2017Wallet.UPGRADE_POINT_BRAKE;
                case CarUpgradeParameterType.NEED_CONTROL_UPGRADE_POINT:
                    return ECDS2017Wallet.UPGRADE_POINT_HANDLING;
                case CarUpgradeParameterType.NEED_POWER_UPGRADE_POINT:
                    return ECDS2017Wallet.UPGRADE_POINT_POWER;
                default:
                    return null;
            }
        }
    }
}
