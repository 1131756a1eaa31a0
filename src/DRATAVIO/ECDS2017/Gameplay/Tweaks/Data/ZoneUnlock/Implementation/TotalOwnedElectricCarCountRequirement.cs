/*
 * Narrows the base owned-car count to electric cars: with CarClass not null, GetOwnedCount counts
 * only owned cars whose tweaks class matches this value.
 */
using System;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;

namespace DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.ZoneUnlock.Implementation
{
    /// <summary>
    /// Met when Count electric cars are owned.
    /// </summary>
    [Serializable]
    public class TotalOwnedElectricCarCountRequirement : TotalOwnedCarCountRequirement
    {
        public override CarClassType? CarClass
        {
            get
            {
                return CarClassType.ELECTRIC;
            }
        }
    }
}
