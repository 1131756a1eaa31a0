using System;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;

namespace DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.ZoneUnlock.Implementation
{
    /// <summary>
    /// Met when Count off-road cars are owned.
    /// </summary>
    [Serializable]
    public class TotalOwnedOffRoadCarCountRequirement : TotalOwnedCarCountRequirement
    {
        public override CarClassType? CarClass
        {
            get
            {
                return CarClassType.OFFROAD;
            }
        }
    }
}
