using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using DRATAVIO.ECDS2017.Analytics.Data;
using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.SaveGame.Data;
using GameLibrary.Gameplay.Tweaks.Addons;

namespace DRATAVIO.ECDS2017.SaveGame.Data
{
    /// <summary>
    /// The game's save slot: every car and zone with its state, the selected car and zone, and the
    /// first-time hints.
    /// </summary>
    [Serializable]
    public class ECDS2017Slot : Slot
    {
        public List<CarData> Cars = new List<CarData>();
        public List<ZoneData> Zones = new List<ZoneData>();
        public CarType SelectedCarType;
        public ZoneType SelectedZoneType;
        public ZoneType CurrenZone;
        public bool RewardShowFreeRoam;
        public bool FTUE_B01_Rewards = true;
        public bool FTUE_C03_Upgrade = true;
        public int FTUE_Box_Counter;

        /// <summary>
        /// The location chosen for the next drive; not saved.
        /// </summary>
        [NonSerialized]
        public SpawnLocation SelectedSpawnLocation;

        public ECDS2017Slot()
        {
        }

        /// <summary>
        /// A new slot: every car with its stock paint and every zone, of which the stock car and
        /// the free zone are owned and selected.
        /// </summary>
        public ECDS2017Slot(IEnumerable<CarInfo> _cars, CarType _stockCar, ZoneType _freeZone)
        {
            foreach (CarInfo l_car in _cars)
            {
                Cars.Add(new CarData { CarType = l_car.CarType, SelectedCarColor = l_car.StockColor, OwnedColors = { l_car.StockColor } });
            }
            foreach (ZoneType l_zone in Enum.GetValues(typeof(ZoneType)))
            {
                Zones.Add(new ZoneData { ZoneType = l_zone });
            }
            SelectCarByType(_stockCar);
            CurrentCarData.Owned.StoredValue = true;
            SelectZoneByType(_freeZone);
            SelectedZone.Owned.StoredValue = true;
            CurrenZone = _freeZone;
        }

        [JsonIgnore]
        public CarData CurrentCarData
        {
            get
            {
                return GetCarData(SelectedCarType);
            }
        }

        [JsonIgnore]
        public int OwnedCarCount
        {
            get
            {
                return Cars.Count(_c => _c.Owned.StoredValue);
            }
        }

        [JsonIgnore]
        public ZoneData SelectedZone
        {
            get
            {
                return GetZoneData(SelectedZoneType);
            }
        }

        public CarData GetCarData(CarType _carType)
        {
            return Cars.FirstOrDefault(_c => _c.CarType == _carType);
        }

        public ZoneData GetZoneData(ZoneType _zone)
        {
            return Zones.First(_z => _z.ZoneType == _zone);
        }

        public void SelectCarByType(CarType _carType)
        {
            SelectedCarType = _carType;
        }

        public void SelectZoneByType(ZoneType _zone)
        {
            SelectedZoneType = _zone;
        }

        /// <summary>
        /// Makes owned each locked zone whose unlock requirements all hold and sends zone_unlocked
        /// for it. The current slot calls it whenever a car becomes owned, before saving.
        /// </summary>
        public void UnlockFulfilledZones()
        {
            ECDS2017TweaksData l_tweaks = (ECDS2017TweaksData)((TweaksBackendAddon)GameApp.Instance.GetAddon<IBackendAddon>(TweaksBackendAddon.ADDON_TOKEN)).Data;
            foreach (ZoneData l_zone in Zones.Where(_z => !_z.Owned.StoredValue))
            {
                if (l_tweaks.GetZoneUnlockRequirement(l_zone.ZoneType).Requirements.All(_r => _r.IsFullFilled()))
                {
                    l_zone.Owned.StoredValue = true;
                    new ZoneUnlockedAnalyticsAction(l_zone.ZoneType).Send();
                }
            }
        }
    }
}
