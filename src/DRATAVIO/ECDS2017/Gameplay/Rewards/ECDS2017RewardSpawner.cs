/*
 * Builds reward crates from the gacha box list in the tweaks data: PickUp reports the collection
 * to analytics and picks a box by spawn point id, while CreateGacha picks one at random and adds
 * its price and expiry. Both go through CreateBox, which turns each item kind of the box into one
 * reward through CreateItem; the tweaks are read afresh on every call.
 */
using System;
using System.Collections.Generic;
using DRATAVIO.ECDS2017.Analytics.Data;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Rewards.Implementation;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.Gachas;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Gameplay.Rewards;
using GameLibrary.Gameplay.Rewards.Addons.Data;
using GameLibrary.Gameplay.Rewards.Addons.Data.Implementation;
using GameLibrary.Gameplay.Tweaks.Addons;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Gameplay.Rewards
{
    /// <summary>
    /// Makes the game's crates from the gacha boxes of the tweaks: each spawn point gives a crate
    /// that unlocks over time, each gacha offer a crate that opens at once. A spawn point id tells
    /// where it is: its hundreds are the cluster, its tens the group.
    /// </summary>
    [CreateAssetMenu(menuName = "DRATAVIO/ECDS2017/Reward Spawner")]
    public class ECDS2017RewardSpawner : RewardSpawner
    {
        public Sprite[] CrateSprites;
        public Sprite[] GachaSprites;
        /// <summary>
        /// Ten minutes by default; PickUp sets it on each crate, and a positive value is what makes
        /// SelectSprite choose CrateSprites.
        /// </summary>
        public int CrateUnlockSeconds = 600;
        /// <summary>
        /// How long a gacha offer lasts from its creation: one hour by default.
        /// </summary>
        public int GachaDurationSeconds = 3600;
        public uint SoftCurrencyQuantity = 100;
        /// <summary>
        /// Quantity of every fixed reward: hard currency, upgrade points and blueprints.
        /// </summary>
        public uint ItemQuantity = 5;

        public static void FindClusterAndGroup4SpawnPoint(int _id, out ClusterType _cluster, out GroupType _group)
        {
            // The hundreds digit is the cluster and the tens digit the group, the ones are
            // ignored: 215 gives cluster 2 (CLUSTER_3) and group 1 (GROUP_2). Only ids below 300
            // land on a named cluster.
            _cluster = (ClusterType)(_id / 100);
            _group = (GroupType)(_id / 10 % 10);
        }

        public override Sprite[] SelectSprite(RewardItem _item)
        {
            return _item.RequiredTime2UnlockInSeconds > 0 ? CrateSprites : GachaSprites;
        }

        /// <summary>
        /// Reports the pick-up (item_collected) and gives the crate of the spawn point's box.
        /// </summary>
        public override RewardItemMisteryBox PickUp(RewardSpawnPoint _spawnPoint)
        {
            new ItemCollectedAnalyticsAction(_spawnPoint).Send();
            List<GachaBox> l_boxes = GetTweaks().GachaBoxes;
            // Modulo ties each spawn point to a fixed box while the list is unchanged: id 215 with
            // 4 boxes takes index 3. The list needs at least one box and the id must not be
            // negative.
            RewardItemMisteryBox l_crate = CreateBox(l_boxes[_spawnPoint.Id % l_boxes.Count], "crate_");
            l_crate.RequiredTime2UnlockInSeconds = CrateUnlockSeconds;
            return l_crate;
        }

        public override GachaUnlocker CreateGacha(DateTime _now)
        {
            List<GachaBox> l_boxes = GetTweaks().GachaBoxes;
            // Range's upper bound is exclusive for ints, so any index from 0 to Count - 1 can come
            // out.
            GachaBox l_box = l_boxes[UnityEngine.Random.Range(0, l_boxes.Count)];
            return new GachaUnlocker
            {
                Reward = CreateBox(l_box, "gacha_"),
                UserIdData = l_box.Id,
                RequiredHardCurrency2Unlock = l_box.HardCurrencyPrice,
                RequiredSoftCurrency2Unlock = l_box.SoftCurrencyPrice,
                ExpiryDate = _now.AddSeconds(GachaDurationSeconds)
            };
        }

        /// <summary>
        /// A crate with one reward of each kind the box gives; soft currency comes in a range.
        /// </summary>
        private RewardItemMisteryBox CreateBox(GachaBox _box, string _analyticsPrefix)
        {
            // The analytics id joins the prefix and the box id, e.g. "crate_7"; a kind listed
            // twice in Types gives two rewards.
            RewardItemMisteryBox l_crate = new RewardItemMisteryBox { AnalyticsId = _analyticsPrefix + _box.Id };
            foreach (ItemType l_type in _box.Types)
            {
                l_crate.Rewards.Add(CreateItem(l_type));
            }
            return l_crate;
        }

        private RewardItem CreateItem(ItemType _type)
        {
            switch (_type)
            {
                case ItemType.HARD_CURRENCY:
                    return new RewardItemCurrency { CurrencyName = ECDS2017Wallet.HARD_CURRENCY, Quantity = ItemQuantity };
                case ItemType.SOFT_CURRENCY:
                    // Only soft currency is a range item, with multipliers from 1 to 3 on
                    // SoftCurrencyQuantity.
                    return new RewardItemRangeCurrency { CurrencyName = ECDS2017Wallet.SOFT_CURRENCY, Quantity = SoftCurrencyQuantity, MinMultiplier = 1, MaxMultiplier = 3 };
                case ItemType.UPGRADE_BRAKE:
                    return new RewardItemUpgradePoint { Type = UpgradeType.BRAKE, Quantity = ItemQuantity };
                case ItemType.UPGRADE_CONTROL:
                    // Control upgrades map to the HANDLING stat.
                    return new RewardItemUpgradePoint { Type = UpgradeType.HANDLING, Quantity = ItemQuantity };
                case ItemType.UPGRADE_POWER:
                    return new RewardItemUpgradePoint { Type = UpgradeType.POWER, Quantity = ItemQuantity };
                default:
                    // Every remaining kind, blueprints and INVALID alike, lands here and is turned
                    // into a car by the tweaks.
                    return new RewardItemCarBlueprint { Type = GetTweaks().GetCarIdFromBlueprint(_type), Quantity = ItemQuantity };
            }
        }

        private static ECDS2017TweaksData GetTweaks()
        {
            // Direct casts: an addon or data of another type throws instead of giving null.
            return (ECDS2017TweaksData)((TweaksBackendAddon)GameApp.Instance.GetAddon<IBackendAddon>(TweaksBackendAddon.ADDON_TOKEN)).Data;
        }
    }
}
