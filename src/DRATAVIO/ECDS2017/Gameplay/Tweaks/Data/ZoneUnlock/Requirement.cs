using System;
using System.Text.Json.Serialization;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.ZoneUnlock.Implementation;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Core.App;

namespace DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.ZoneUnlock
{
    /// <summary>
    /// One condition to unlock a zone, judged on the current user's slot. In the tweaks file its
    /// "Kind" names the condition.
    /// </summary>
    [Serializable]
    [JsonPolymorphic(TypeDiscriminatorPropertyName = "Kind")]
    [JsonDerivedType(typeof(TotalOwnedCarCountRequirement), "TotalOwnedCarCount")]
    [JsonDerivedType(typeof(TotalOwnedClassicCarCountRequirement), "TotalOwnedClassicCarCount")]
    [JsonDerivedType(typeof(TotalOwnedLightWeightCarCountRequirement), "TotalOwnedLightWeightCarCount")]
    [JsonDerivedType(typeof(TotalOwnedSportCarCountRequirement), "TotalOwnedSportCarCount")]
    [JsonDerivedType(typeof(TotalOwnedElectricCarCountRequirement), "TotalOwnedElectricCarCount")]
    [JsonDerivedType(typeof(TotalOwnedHyperCarCountRequirement), "TotalOwnedHyperCarCount")]
    [JsonDerivedType(typeof(TotalOwnedOffRoadCarCountRequirement), "TotalOwnedOffRoadCarCount")]
    [JsonDerivedType(typeof(OwnSpecificCarRequirement), "OwnSpecificCar")]
    public abstract class Requirement
    {
        public abstract bool IsFullFilled();

        /// <summary>
        /// The progress or the thing required, as shown beside the condition.
        /// </summary>
        public abstract string GetDisplayString();

        protected static ECDS2017Slot GetCurrentSlot()
        {
            return GameApp.Instance.UserMgr.GetCurrentUser.GetCurrentSlot<ECDS2017Slot>();
        }
    }
}
