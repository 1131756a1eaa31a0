using System;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;

namespace DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.ZoneUnlock.Implementation
{
    /// <summary>
    /// Met when Count classic cars are owned.
    /// </summary>
    [Serializable]
    public class TotalOwnedClassicCarCountRequirement : TotalOwnedCarCountRequirement
    {
        public override CarClassType? CarClass
        {
            get
            {
                return CarClassType.CLASSIC;
            }
        }
    }
}
