using System.Linq;
using DRATAVIO.ECDS2017.Analytics;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Rewards;
using DRATAVIO.ECDS2017.UI.Components;
using DRATAVIO.ECDS2017.UI.Windows;
using DRATAVIO.ECDS2017.UI.Windows.Components.B01_Rewards;
using GameLibrary.Core.UI.Windows.Database;
using GameLibrary.Gameplay.Rewards;
using GameLibrary.Gameplay.Rewards.Addons.Config;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scene
    {
        public static RewardBackendAddonConfig RewardConfig;
        public static Material CrateMaterial;

        /// <summary>
        /// The reward addon with its spawner, and the rewards popup: the gacha tab with its
        /// previews, the free-roam tab with the crate and unlocker lists, and the box opener.
        /// </summary>
        static partial void BuildRewards()
        {
            ECDS2017RewardSpawner l_spawner = Asset<ECDS2017RewardSpawner>("RewardSpawner");
            l_spawner.CrateSprites = new[] { Sprite("Crate"), Sprite("Crate lid") };
            l_spawner.GachaSprites = new[] { Sprite("Gacha crate"), Sprite("Gacha crate lid") };
            RewardConfig = Asset<RewardBackendAddonConfig>("Reward");
            RewardConfig.SpawnManager = l_spawner;
            App.AddonConfigs.Add(RewardConfig);
            CrateMaterial = new Material { name = "Crate" };
        }

        /// <summary>
        /// Crates in the drive level, each a trigger the car drives into; their ids tell cluster
        /// and group (hundreds, tens). C06's box materials are CrateMaterial.
        /// </summary>
        public static void AddRewardSpawnPoints(GameObject _level)
        {
            foreach (int l_id in new[] { 0, 11, 112, 221, 202 })
            {
                GameObject l_point = AddChild(_level, "RewardSpawnPoint" + l_id);
                l_point.AddComponent<BoxCollider>().isTrigger = true;
                l_point.AddComponent<MeshRenderer>().material = CrateMaterial;
                l_point.AddComponent<RewardSpawnPoint>().Id = l_id;
            }
        }
    }
}
