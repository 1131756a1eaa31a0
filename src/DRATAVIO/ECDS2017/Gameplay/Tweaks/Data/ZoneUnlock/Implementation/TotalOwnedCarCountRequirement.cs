using System;
using System.Linq;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Gameplay.Tweaks.Addons;

namespace DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.ZoneUnlock.Implementation
{
    /// <summary>
    /// Met when Count cars of CarClass are owned; this one counts every car. It shows as
    /// "owned/Count".
    /// </summary>
    [Serializable]
    public class TotalOwnedCarCountRequirement : Requirement
    {
        public int Count;

        /// <summary>
        /// The class of the counted cars, or null for every class.
        /// </summary>
        public virtual CarClassType? CarClass
        {
            get
            {
                return null;
            }
        }

        public override bool IsFullFilled()
        {
            return GetOwnedCount() >= Count;
        }

        public override string GetDisplayString()
        {
            return Math.Min(GetOwnedCount(), Count) + "/" + Count;
        }

        private int GetOwnedCount()
        {
            ECDS2017TweaksData l_tweaks = (ECDS2017TweaksData)((TweaksBackendAddon)GameApp.Instance.GetAddon<IBackendAddon>(TweaksBackendAddon.ADDON_TOKEN)).Data;
            return GetCurrentSlot().Cars.Count(_c => _c.Owned.StoredValue && (CarClass == null || l_tweaks.GetCarClassFromCarId(_c.CarType) == CarClass));
        }
    }
}
