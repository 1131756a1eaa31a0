using System;
using GameLibrary.Core.Addons;
using GameLibrary.Core.Addons.Config;
using UnityEngine;
using UnityEngine.Events;

namespace GameLibrary.Gameplay.Rewards.Addons.Config
{
    /// <summary>
    /// The reward addon: the spawner that makes the crates, how many crates a user can hold, and
    /// the events raised on a pick-up, on an unlock start and when the gacha offer changes.
    /// </summary>
    [CreateAssetMenu(menuName = "Game Library/Addons/Gameplay/Reward")]
    public sealed class RewardBackendAddonConfig : BackendAddonConfig
    {
        [Serializable]
        public class RewardEvent : UnityEvent { }

        public RewardSpawner SpawnManager;
        public int AvailableQueueSlots = 4;

        public RewardEvent OnPickUpEvent = new RewardEvent();
        public RewardEvent OnStartUnlockEvent = new RewardEvent();
        public RewardEvent OnGachaExpiredEvent = new RewardEvent();

        public override Type GetAddonType { get { return typeof(RewardBackendAddon); } }

        public override Addon CreateAddon()
        {
            return new RewardBackendAddon(this);
        }
    }
}
