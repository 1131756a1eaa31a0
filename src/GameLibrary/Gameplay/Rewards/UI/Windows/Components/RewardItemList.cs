/*
 * Feeds the crate inventory window from the reward addon's user data. The cached list builds rows
 * from crates whose ReadyDate is still null, then pads with null entries for free slots. Each
 * row's GameObject supplies a RewardItemProxy to draw it. Removal through the list always reports
 * false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameLibrary.Core.Addons;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.Addons.Utils;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Windows.Utils;
using GameLibrary.Gameplay.Rewards.Addons;
using GameLibrary.Gameplay.Rewards.Addons.Config;
using GameLibrary.Gameplay.Rewards.Addons.Data;
using GameLibrary.Gameplay.Rewards.SaveGame.Data;
using UnityEngine;

namespace GameLibrary.Gameplay.Rewards.UI.Windows.Components
{
    /// <summary>
    /// The user's crates whose unlock has not started, then an empty slot for each crate the user
    /// can still hold.
    /// </summary>
    public class RewardItemList : ProxySelectableList<RewardItem>
    {
        protected override CacheList<RewardItem> CreateCachedItemList(Addon theAddon)
        {
            return new CachedRewardItemList(theAddon);
        }

        protected override ProxyListItem<RewardItem> GetProxyComponent(GameObject go)
        {
            return go.GetComponent<RewardItemProxy>();
        }

        private sealed class CachedRewardItemList : CacheList<RewardItem>
        {
            public CachedRewardItemList(Addon _owner) : base(_owner)
            {
            }

            protected override bool DataIsLocal { get { return true; } }

            protected override void PopulateListImpl(Action<RewardItem[]> _callback)
            {
                RewardBackendAddon l_addon = (RewardBackendAddon)GameApp.Instance.GetAddon<IBackendAddon>(RewardBackendAddon.ADDON_TOKEN);
                RewardAddonUserData l_data = l_addon.GetUserData();
                // Only crates whose unlock has not started are shown here. Crates with a ReadyDate
                // belong to RewardUnlockerList instead.
                List<RewardItem> l_items = l_data.Pending2ClaimRewards.Where(_unlocker => !_unlocker.ReadyDate.HasValue).Select(_unlocker => _unlocker.Reward).ToList();
                // Free slots are counted against every held crate, unlocking ones included. With 5
                // slots and 3 crates of which 1 is unlocking, this gives 2 crates plus 2 empty
                // slots, so 4 rows.
                int l_free = ((RewardBackendAddonConfig)l_addon.AddonConfig).AvailableQueueSlots - l_data.PendingRewardCount;
                // Math.Max keeps the padding at zero when more crates are held than the config's
                // slots allow.
                l_items.AddRange(Enumerable.Repeat<RewardItem>(null, Math.Max(0, l_free)));
                _callback(l_items.ToArray());
            }

            protected override bool IsDuplicatedImpl(RewardItem _newItem, RewardItem _oldItem)
            {
                // Null empty slots never match each other, so each stays its own row. Crates match
                // only when they are the same object.
                return _newItem != null && _newItem == _oldItem;
            }

            protected override void RemoveImpl(RewardItem _oldItem, Action<bool> _callback)
            {
                _callback(false);
            }
        }
    }
}
