using System;
using System.Collections.Generic;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using GameLibrary.Core.Data.Property;

namespace DRATAVIO.ECDS2017.SaveGame.Data
{
    /// <summary>
    /// The saved state of one car: owned or not, its upgrade levels (zero-based), its rank and its
    /// paints.
    /// </summary>
    [Serializable]
    public class CarData
    {
        public CarType CarType;
        public StoredProperty<bool> Owned = new StoredProperty<bool>();
        public StoredProperty<int> SpeedUpdadeLevel = new StoredProperty<int>();
        public StoredProperty<int> HandlingUpgradeLevel = new StoredProperty<int>();
        public StoredProperty<int> BrakeUpgradeLevel = new StoredProperty<int>();
        public int CurrentRank;
        public CarColorType SelectedCarColor;
        public List<CarColorType> OwnedColors = new List<CarColorType>();

        /// <summary>
        /// True while the car does not own the paint.
        /// </summary>
        public bool CanPurchaseColor(CarColorType _color)
        {
            return !OwnedColors.Contains(_color);
        }
    }
}
