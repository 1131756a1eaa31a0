/*
 * Lists the spawn locations for zone selection as a single-select list backed by a local cache.
 * The cache passes on the SpawnLocations asset's Locations array, treats entries as duplicates
 * only when == holds, and refuses removal. The default selection is the list item whose zone id
 * matches the zone type of the current slot's selected zone.
 */
using System;
using System.Linq;
using GameLibrary.Core.Addons;
using GameLibrary.Core.Addons.Utils;
using DRATAVIO.ECDS2017.Gameplay;
using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Windows.Utils;
using GameLibrary.Core.Utils;
using UnityEngine;
using UnityEngine.UI;
using GameLibrary.Core.Utils.CustomYields;

namespace DRATAVIO.ECDS2017.UI.Windows.Components.A03_ModeSelectionZones {
    public class SpawnLocationList : ProxySelectableList<SpawnLocation> {

        public AvailableSpawnLocations SpawnLocations;
        public AvailableSpawnLocations DebugSpawnLocations;

        public override bool AllowMultiSelection { get { return false; } }

        /// <summary>
        /// Returns the first selected entry cast with as, so it is null when nothing is selected or
        /// when that entry is not a SpawnLocationProxy.
        /// </summary>
        public SpawnLocationProxy GetSelectedProxy { get { return this.m_selecteds.Count > 0 ? this.m_selecteds[0] as SpawnLocationProxy : null; } }

        protected override CacheList<SpawnLocation> CreateCachedItemList(Addon theAddon) {
            return new CachedSpawnLocationsList(this.SpawnLocations, this.DebugSpawnLocations, m_theAddon);
        }

        protected override ProxyListItem<SpawnLocation> GetProxyComponent(GameObject go) {
            return go.GetComponent<SpawnLocationProxy>();
        }

        /// <summary>
        /// Reads the slot's SelectedZone and selects the first item with the same ZoneId. If
        /// several share that id, the earliest in m_items wins; with no match nothing is selected
        /// here.
        /// </summary>
        protected override void SelectDefaultItems() {
            ECDS2017Slot ecds2017Slot = Singleton<GameApp>.Instance.UserMgr.GetCurrentUser.GetCurrentSlot<ECDS2017Slot>();
            ZoneData zoneData = ecds2017Slot.SelectedZone;
            var zoneItem = this.m_items.FirstOrDefault(_i => _i.Item.ZoneId == zoneData.ZoneType);
            if (zoneItem != null) {
                zoneItem.Select();
            }
        }

        private sealed class CachedSpawnLocationsList : CacheList<SpawnLocation> {

            private AvailableSpawnLocations m_spawnLocations;

            public CachedSpawnLocationsList(AvailableSpawnLocations _spawnLocations, AvailableSpawnLocations _debugSpawnLocations, Addon owner) : base(owner) {
                this.m_spawnLocations = _spawnLocations;
            }

            protected override bool DataIsLocal { get { return true; } }

            protected override void PopulateListImpl(Action<SpawnLocation[]> callback) {
                // Invokes the callback synchronously, passing the asset's Locations array
                // directly.
                callback(this.m_spawnLocations.Locations);
            }

            protected override bool IsDuplicatedImpl(SpawnLocation newItem, SpawnLocation oldItem) {
                // An item counts as a duplicate only when == holds between the two entries; no
                // field comparison is done here.
                return newItem == oldItem;
            }

            protected override void RemoveImpl(SpawnLocation oldItem, Action<bool> callback) {
                // Removal always reports false synchronously, so no entry can be removed through
                // this cache.
                callback(false);
            }
        }
    }
}
