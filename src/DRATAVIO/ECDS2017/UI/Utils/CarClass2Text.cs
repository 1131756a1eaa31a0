using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.ZoneUnlock;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.ZoneUnlock.Implementation;
using UnityEngine;

namespace DRATAVIO.ECDS2017.UI.Utils
{
    /// <summary>
    /// The icons of zone conditions and the glyphs of the stats.
    /// </summary>
    public static class CarClass2Text
    {
        /// <summary>
        /// The required car's picture, the counted class's icon, or null for a count of every car.
        /// </summary>
        public static Sprite GetIconFromRequirement(AvailableCars _cars, AvailableCarClasses _carClasses, Requirement _requirement)
        {
            OwnSpecificCarRequirement l_car = _requirement as OwnSpecificCarRequirement;
            if (l_car != null)
            {
                return _cars.GetSprite4CarType(l_car.CarType);
            }
            TotalOwnedCarCountRequirement l_count = _requirement as TotalOwnedCarCountRequirement;
            return l_count != null && l_count.CarClass != null ? _carClasses.GetSprite4CarClassType(l_count.CarClass.Value) : null;
        }

        /// <summary>
        /// The stat's glyph in the icon font, as UpgradeStatListItem.GetStatIcon shows it.
        /// </summary>
        public static string GetIconFromUpgradeType(UpgradeType _upgradeType)
        {
            switch (_upgradeType)
            {
                case UpgradeType.POWER:
                    return "G";
                case UpgradeType.BRAKE:
                    return "F";
                case UpgradeType.HANDLING:
                    return "H";
                default:
                    return string.Empty;
            }
        }
    }
}
