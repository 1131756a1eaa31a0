/*
 * Base for a list built from a cache list. On enable it creates the cache once, subscribes to its
 * populate event and asks it to populate. Each populate destroys the old item objects, creates one
 * prefab copy per item and lets the subclass pick default selections. Items report taps through
 * SetSelected, which keeps the selected set and raises the count event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameLibrary.Core.Addons;
using GameLibrary.Core.Addons.Utils;
using UnityEngine;
using UnityEngine.Events;

namespace GameLibrary.Core.UI.Windows.Utils
{
    /// <summary>
    /// A list that shows one copy of ItemPrefab under ItemsParent per item of its cache list,
    /// filled on enable and on Refresh, then selects the default items. The copies are named
    /// after the prefab and their index. OnSelectedCountChangeEvent is raised with the new count
    /// whenever the selection changes.
    /// </summary>
    public abstract class ProxySelectableList<T> : MonoBehaviour where T : class
    {
        [Serializable]
        public class SelectedCountChangeEvent : UnityEvent<int>
        {
        }

        public GameObject ItemPrefab;
        public Transform ItemsParent;

        public SelectedCountChangeEvent OnSelectedCountChangeEvent = new SelectedCountChangeEvent();

        protected List<ProxyListItem<T>> m_selecteds = new List<ProxyListItem<T>>();
        protected List<ProxyListItem<T>> m_items = new List<ProxyListItem<T>>();
        protected Addon m_theAddon;
        protected CacheList<T> m_cache;

        public virtual bool AllowMultiSelection
        {
            get
            {
                return true;
            }
        }

        public T[] GetSelectedItems
        {
            get
            {
                return m_selecteds.Select(_p => _p.Item).ToArray();
            }
        }

        protected abstract CacheList<T> CreateCachedItemList(Addon theAddon);

        protected abstract ProxyListItem<T> GetProxyComponent(GameObject go);

        protected virtual void SelectDefaultItems()
        {
        }

        protected virtual void RegisterEvents()
        {
            m_cache.OnPopulateListEvent.AddListener(OnPopulateListHandler);
        }

        protected virtual void UnRegisterEvents()
        {
            m_cache.OnPopulateListEvent.RemoveListener(OnPopulateListHandler);
        }

        /// <summary>
        /// Builds the items again from the cache list.
        /// </summary>
        public void Refresh()
        {
            m_cache.Populate();
        }

        protected virtual void OnEnable()
        {
            // The cache is built on the first enable only and kept across disables, so enabling
            // again reuses it and only subscribes again.
            if (m_cache == null)
            {
                m_cache = CreateCachedItemList(m_theAddon);
            }
            // The handler is subscribed before Refresh so it is listening when Populate raises the
            // event.
            RegisterEvents();
            Refresh();
        }

        protected virtual void OnDisable()
        {
            UnRegisterEvents();
        }

        internal void SetSelected(ProxyListItem<T> _item, bool _select)
        {
            // When the item is already in the requested state, nothing changes and no event fires.
            // For example, selecting an item twice raises the count event once.
            if (_select == m_selecteds.Contains(_item))
            {
                return;
            }
            if (_select)
            {
                if (!AllowMultiSelection)
                {
                    // This loop walks a copy so the list can change during it. Each earlier item
                    // is removed before OnSelect(false) is called, so the nested SetSelected call
                    // finds it absent and returns.
                    foreach (ProxyListItem<T> l_other in m_selecteds.ToList())
                    {
                        m_selecteds.Remove(l_other);
                        l_other.OnSelect(false);
                    }
                }
                m_selecteds.Add(_item);
            }
            else
            {
                m_selecteds.Remove(_item);
            }
            // Fires once per change. In single selection, replacing A with B raises 1, not 0 and
            // then 1.
            OnSelectedCountChangeEvent.Invoke(m_selecteds.Count);
        }

        private void OnPopulateListHandler(CacheList<T>.OnPopulateListEventData _data)
        {
            foreach (ProxyListItem<T> l_item in m_items)
            {
                Destroy(l_item.gameObject);
            }
            m_items.Clear();
            // The selection is cleared without OnSelect or a count event, because its items are
            // being destroyed.
            m_selecteds.Clear();
            for (int l_index = 0; l_index < _data.Items.Length; ++l_index)
            {
                GameObject l_go = Instantiate(ItemPrefab, ItemsParent);
                // For example, a prefab named "Item" gives "Item0", "Item1" and so on.
                l_go.name = ItemPrefab.name + l_index;
                l_go.SetActive(true);
                ProxyListItem<T> l_proxy = GetProxyComponent(l_go);
                l_proxy.SetData(this, _data.Items[l_index]);
                m_items.Add(l_proxy);
            }
            // Runs after every item is created and holds its data, so a subclass can choose among
            // all of them.
            SelectDefaultItems();
        }
    }
}
