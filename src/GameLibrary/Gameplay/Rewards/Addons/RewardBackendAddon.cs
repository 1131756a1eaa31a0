using System.Collections;
using System.Linq;
using GameLibrary.Core.Addons;
using GameLibrary.Core.App;
using GameLibrary.Core.SaveGame.Data;
using GameLibrary.Gameplay.Rewards.Addons.Config;
using GameLibrary.Gameplay.Rewards.Addons.Data;
using GameLibrary.Gameplay.Rewards.Addons.Data.Implementation;
using GameLibrary.Gameplay.Rewards.SaveGame.Data;

namespace GameLibrary.Gameplay.Rewards.Addons
{
    /// <summary>
    /// The reward loop: crates picked up at spawn points are held by the user up to
    /// AvailableQueueSlots, their unlock timers start on request, and the gacha offer is replaced
    /// when it expires, so the user always has one.
    /// </summary>
    public sealed class RewardBackendAddon : BackendAddon
    {
        public static string ADDON_TOKEN = "Reward";

        public RewardBackendAddon(RewardBackendAddonConfig _config) : base(_config)
        {
            PlugableUserData.RegisterAddonUserData(typeof(RewardAddonUserData));
        }

        private RewardBackendAddonConfig Config
        {
            get
            {
                return (RewardBackendAddonConfig)AddonConfig;
            }
        }

        public RewardAddonUserData GetUserData()
        {
            UserData l_user = GameApp.Instance.UserMgr.GetCurrentUser;
            return l_user != null ? l_user.GetAddonData(ADDON_TOKEN) as RewardAddonUserData : null;
        }

        /// <summary>
        /// Adds the spawn point's crate to the user's crates; false when they are full.
        /// </summary>
        public bool PickUp(RewardSpawnPoint _spawnPoint)
        {
            RewardAddonUserData l_data = GetUserData();
            if (l_data == null || l_data.PendingRewardCount >= Config.AvailableQueueSlots)
            {
                return false;
            }
            RewardItemMisteryBox l_box = Config.SpawnManager.PickUp(_spawnPoint);
            l_box.SpawnPointId = _spawnPoint.Id;
            l_data.AddPending2ClaimReward(l_box, false);
            GameApp.Instance.RequestSaveGame(null);
            Config.OnPickUpEvent.Invoke();
            return true;
        }

        /// <summary>
        /// Starts the unlock timer of a held crate.
        /// </summary>
        public void StartUnlock(RewardItem _reward)
        {
            GetUserData().Pending2ClaimRewards.First(_unlocker => _unlocker.Reward == _reward).StartUnlock();
            GameApp.Instance.RequestSaveGame(null);
            Config.OnStartUnlockEvent.Invoke();
        }

        public void FillGachaInventory(RewardAddonUserData _data)
        {
            if (_data.GachaInventory.Count == 0)
            {
                _data.GachaInventory.Add(Config.SpawnManager.CreateGacha(RewardUnlocker.GetNow()));
            }
        }

        protected override IEnumerator InitializeImpl(GameApp _theApp)
        {
            IsInitialized = true;
            _theApp.StartCoroutine(RenewGachas());
            yield break;
        }

        /// <summary>
        /// Every frame: drops the expired gacha offers and keeps one on sale.
        /// </summary>
        private IEnumerator RenewGachas()
        {
            for (;;)
            {
                RewardAddonUserData l_data = GetUserData();
                if (l_data != null)
                {
                    int l_expired = l_data.GachaInventory.RemoveAll(_gacha => _gacha.HasExpired());
                    FillGachaInventory(l_data);
                    if (l_expired > 0)
                    {
                        GameApp.Instance.RequestSaveGame(null);
                        Config.OnGachaExpiredEvent.Invoke();
                    }
                }
                yield return null;
            }
        }
    }
}
