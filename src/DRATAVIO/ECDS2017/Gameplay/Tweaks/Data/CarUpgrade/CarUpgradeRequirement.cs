using System;
using System.Collections.Generic;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;

namespace DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.CarUpgrade
{
    /// <summary>
    /// The upgrade levels of one car, per stat.
    /// </summary>
    [Serializable]
    public class CarUpgradeRequirement
    {
        public Dictionary<UpgradeType, List<UpgradeLevel>> Levels = new Dictionary<UpgradeType, List<UpgradeLevel>>();

        /// <summary>
        /// The key of the stat's name.
        /// </summary>
        public static string GetStatName(UpgradeType _upgradeType)
        {
            switch (_upgradeType)
            {
                case UpgradeType.POWER:
                    return "STR_POWER";
                case UpgradeType.BRAKE:
                    return "STR_BRAKES";
                case UpgradeType.HANDLING:
                    return "STR_CONTROL";
                default:
                    return string.Empty;
            }
        }
    }
}
