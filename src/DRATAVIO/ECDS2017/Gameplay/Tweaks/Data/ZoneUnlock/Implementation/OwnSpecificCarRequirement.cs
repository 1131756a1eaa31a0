using System;
using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;

namespace DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.ZoneUnlock.Implementation
{
    /// <summary>
    /// Met when the car is owned; it shows the car's name.
    /// </summary>
    [Serializable]
    public class OwnSpecificCarRequirement : Requirement
    {
        public CarType CarType;

        public override bool IsFullFilled()
        {
            return GetCurrentSlot().GetCarData(CarType).Owned.StoredValue;
        }

        public override string GetDisplayString()
        {
            return CarInfo.GetDisplayName(CarType);
        }
    }
}
