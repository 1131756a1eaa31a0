/*
 * Feeds the list of crates whose unlock has started, read from the reward addon's user data. The
 * concrete subclass supplies the proxy component for each row. A crate moves here from
 * RewardItemList once StartUnlock gives it a ReadyDate.
 */
using System;
using System.Linq;
using GameLibrary.Core.Addons;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.Addons.Utils;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Windows.Utils;
using GameLibrary.Gameplay.Rewards.Addons;
using GameLibrary.Gameplay.Rewards.Addons.Data;

namespace GameLibrary.Gameplay.Rewards.UI.Windows.Components
{
    /// <summary>
    /// The user's crates whose unlock has started, in the order they were picked up.
    /// </summary>
    public abstract class RewardUnlockerList : ProxySelectableList<RewardUnlocker>
    {
        protected override CacheList<RewardUnlocker> CreateCachedItemList(Addon theAddon)
        {
            return new CachedRewardUnlockerList(theAddon);
        }

        private sealed class CachedRewardUnlockerList : CacheList<RewardUnlocker>
        {
            public CachedRewardUnlockerList(Addon _owner) : base(_owner)
            {
            }

            protected override bool DataIsLocal { get { return true; } }

            protected override void PopulateListImpl(Action<RewardUnlocker[]> _callback)
            {
                RewardBackendAddon l_addon = (RewardBackendAddon)GameApp.Instance.GetAddon<IBackendAddon>(RewardBackendAddon.ADDON_TOKEN);
                // Where keeps the order of Pending2ClaimRewards, so crates appear in pick-up
                // order.
                _callback(l_addon.GetUserData().Pending2ClaimRewards.Where(_unlocker => _unlocker.ReadyDate.HasValue).ToArray());
            }

            protected override bool IsDuplicatedImpl(RewardUnlocker _newItem, RewardUnlocker _oldItem)
            {
                // Reference equality, so two unlockers with equal contents are still separate
                // rows.
                return _newItem == _oldItem;
            }

            protected override void RemoveImpl(RewardUnlocker _oldItem, Action<bool> _callback)
            {
                // The list never removes entries itself. A claimed crate leaves through
                // RemovePending2ClaimReward followed by a refresh of the owner list.
                _callback(false);
            }
        }
    }
}
