using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.SaveGame.Data;
using Example;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Windows.Database;
using GameLibrary.Gameplay.Rewards.Addons;
using GameLibrary.Gameplay.Rewards.SaveGame.Data;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class RewardsTests
    {
        /// <summary>
        /// The start with a user holding 100 hard currency, the drive level's crates under "Level"
        /// and a button opening the rewards popup (for the splash's user loader and the drive's
        /// buttons).
        /// </summary>
        private static GameRun Start()
        {
            GameRun l_run = new GameRun();
            l_run.Tap("wait 1");
            GameApp.Instance.UserMgr.CreateUser(new ECDS2017Wallet(0, 100), new ECDS2017Slot(Scene.Cars.Cars, CarType.CLASSIC_COUPE, ZoneType.DOWNTOWN));
            Scene.AddRewardSpawnPoints(new GameObject("Level"));
            Scene.AddNavigationButton(Scene.UIRoot, "RewardsButton", WindowId.B01_Rewards);
            return l_run;
        }

        private static RewardAddonUserData Rewards()
        {
            return ((RewardBackendAddon)GameApp.Instance.GetAddon<IBackendAddon>(RewardBackendAddon.ADDON_TOKEN)).GetUserData();
        }

        [Fact]
        public void DrivingIntoACratePicksItUpUntilTheSlotsAreFull()
        {
            GameRun l_run = Start();
            string l_out = l_run.Tap("Level/RewardSpawnPoint112 OnTriggerEnter", "Level/RewardSpawnPoint0 OnTriggerEnter", "Level/RewardSpawnPoint11 OnTriggerEnter", "Level/RewardSpawnPoint221 OnTriggerEnter", "Level/RewardSpawnPoint202 OnTriggerEnter");
            Assert.Contains("[analytics] item_collected vehicle_id=0 upgrade_power=1 upgrade_control=1 upgrade_brakes=1 zone=DOWNTOWN spawn_id=112 cluster=1 group_item=1", l_out);
            Assert.Contains("[player] no object Level/RewardSpawnPoint112", l_run.Tap("Level/RewardSpawnPoint112 OnTriggerEnter"));
            Assert.Equal(4, Rewards().PendingRewardCount);
            Assert.NotNull(GameObject.Find("Level/RewardSpawnPoint202"));
        }
    }
}
