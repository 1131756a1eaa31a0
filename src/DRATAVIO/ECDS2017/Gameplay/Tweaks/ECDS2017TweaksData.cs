using System;
using System.Collections.Generic;
using System.Linq;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.CarUnlock.Implementation;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.CarUpgrade;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.Customization;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.Gachas;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.Store;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.ZoneUnlock;
using GameLibrary.Gameplay.Tweaks;

namespace DRATAVIO.ECDS2017.Gameplay.Tweaks
{
    /// <summary>
    /// The game's balance data, read from Resources/Tweaks/ECDS2017Tweaks.json: car classes,
    /// upgrades and prices, paint prices, zone unlocks, gacha boxes, recommended packs and the
    /// time a video skips.
    /// </summary>
    [Serializable]
    public class ECDS2017TweaksData : TweaksData
    {
        public Dictionary<CarType, CarClassType> CarClasses = new Dictionary<CarType, CarClassType>();
        public Dictionary<ItemType, CarType> Blueprints = new Dictionary<ItemType, CarType>();
        public Dictionary<CarType, CarUpgradeRequirement> CarUpgrades = new Dictionary<CarType, CarUpgradeRequirement>();
        public Dictionary<CarType, CarUnlockRequirement> CarUnlocks = new Dictionary<CarType, CarUnlockRequirement>();
        public Dictionary<CarColorType, CarPaintCustomization> CarPaints = new Dictionary<CarColorType, CarPaintCustomization>();
        public Dictionary<ZoneType, ZoneUnlockRequirement> ZoneUnlocks = new Dictionary<ZoneType, ZoneUnlockRequirement>();
        public List<GachaBox> GachaBoxes = new List<GachaBox>();

        /// <summary>
        /// In rising order of RequiredAmount.
        /// </summary>
        public List<RecommendedSoftCurrencyPack> SoftCurrencyPacks = new List<RecommendedSoftCurrencyPack>();
        public List<RecommendedHardCurrencyPack> HardCurrencyPacks = new List<RecommendedHardCurrencyPack>();

        public int VideoAdsSkipSeconds;

        public CarClassType GetCarClassFromCarId(CarType _carType)
        {
            return CarClasses[_carType];
        }

        /// <summary>
        /// The car of a blueprint item; the first car for any other item (reward previews ask for
        /// every item kind).
        /// </summary>
        public CarType GetCarIdFromBlueprint(ItemType _blueprint)
        {
            return Blueprints.GetValueOrDefault(_blueprint);
        }

        /// <summary>
        /// The number of upgrade levels of the stat: stored levels below it can still be upgraded.
        /// </summary>
        public int GetMaxCarStat(CarType _carType, UpgradeType _upgradeType)
        {
            return CarUpgrades[_carType].Levels[_upgradeType].Count;
        }

        /// <summary>
        /// What it takes to go from the stored level to the next one.
        /// </summary>
        public UpgradeLevel GetUpgradeRequisitesForStatAndLevel(CarType _carType, UpgradeType _upgradeType, int _level)
        {
            return CarUpgrades[_carType].Levels[_upgradeType][_level];
        }

        /// <summary>
        /// The rank of the car with every stat fully upgraded.
        /// </summary>
        public int GetMaxCarRank(CarType _carType)
        {
            return CarUpgrades[_carType].Levels.Values.Sum(_levels => _levels.Sum(_l => _l.RankIncrement));
        }

        /// <summary>
        /// The ways to buy the car, or null when it cannot be bought.
        /// </summary>
        public CarUnlockRequirement GetCarUnlockRequirement(CarType _carType)
        {
            return CarUnlocks.GetValueOrDefault(_carType);
        }

        public CarPaintCustomization GetCarPaintCustomization(CarColorType _color)
        {
            return CarPaints[_color];
        }

        public ZoneUnlockRequirement GetZoneUnlockRequirement(ZoneType _zone)
        {
            return ZoneUnlocks[_zone];
        }

        /// <summary>
        /// The packs for the first amount that covers the missing one, else for the largest.
        /// </summary>
        public RecommendedSoftCurrencyPack GetRecommendedSoftCurrencyPack(uint _requiredAmount)
        {
            return SoftCurrencyPacks.FirstOrDefault(_p => _p.RequiredAmount >= _requiredAmount) ?? SoftCurrencyPacks.Last();
        }

        public RecommendedHardCurrencyPack GetRecommendedHardCurrencyPack(uint _requiredAmount)
        {
            return HardCurrencyPacks.FirstOrDefault(_p => _p.RequiredAmount >= _requiredAmount) ?? HardCurrencyPacks.Last();
        }

        /// <summary>
        /// The seconds one rewarded video takes off a wait of _pendingSeconds.
        /// </summary>
        public int GetVideoAdsSkipSeconds(int _pendingSeconds)
        {
            return Math.Min(_pendingSeconds, VideoAdsSkipSeconds);
        }
    }
}
