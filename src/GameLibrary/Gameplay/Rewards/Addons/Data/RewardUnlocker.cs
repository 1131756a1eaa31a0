using System;
using System.Text.Json.Serialization;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.OnLine.Time.Addons;

namespace GameLibrary.Gameplay.Rewards.Addons.Data
{
    /// <summary>
    /// A crate the user holds. Its unlock timer runs on the time addon's clock from StartUnlock;
    /// once it has run out the crate can be claimed.
    /// </summary>
    [Serializable]
    public class RewardUnlocker
    {
        public RewardItem Reward;

        /// <summary>
        /// When the crate can be claimed; null until its unlock starts.
        /// </summary>
        public DateTime? ReadyDate;

        public bool ShouldGiveDoubleQuantity;

        [JsonIgnore]
        public virtual bool CanBeClaim
        {
            get
            {
                return ReadyDate.HasValue && ReadyDate.Value <= GetNow();
            }
        }

        /// <summary>
        /// The time left until the crate can be claimed: the whole unlock time before it starts.
        /// </summary>
        [JsonIgnore]
        public TimeSpan RealPendingTime
        {
            get
            {
                if (!ReadyDate.HasValue)
                {
                    return TimeSpan.FromSeconds(Reward.RequiredTime2UnlockInSeconds);
                }
                TimeSpan l_pending = ReadyDate.Value - GetNow();
                return l_pending > TimeSpan.Zero ? l_pending : TimeSpan.Zero;
            }
        }

        public void StartUnlock()
        {
            ReadyDate = GetNow().AddSeconds(Reward.RequiredTime2UnlockInSeconds);
        }

        /// <summary>
        /// Makes an unlocking crate ready at once.
        /// </summary>
        public void SkipTime()
        {
            if (ReadyDate.HasValue)
            {
                ReadyDate = GetNow();
            }
        }

        /// <summary>
        /// The time addon's clock.
        /// </summary>
        public static DateTime GetNow()
        {
            return ((TimeManagerBackendAddon)GameApp.Instance.GetAddon<IBackendAddon>(TimeManagerBackendAddon.ADDON_TOKEN)).Now;
        }
    }
}
