using System;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using GameLibrary.Core.Data.Property;

namespace DRATAVIO.ECDS2017.SaveGame.Data
{
    /// <summary>
    /// The saved state of one zone: unlocked or not.
    /// </summary>
    [Serializable]
    public class ZoneData
    {
        public ZoneType ZoneType;
        public StoredProperty<bool> Owned = new StoredProperty<bool>();
    }
}
