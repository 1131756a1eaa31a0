using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace GameLibrary.Core.Addons.Utils
{
    /// <summary>
    /// A list of items supplied by its subclass, kept without duplicates. OnPopulateListEvent is
    /// raised each time the list has been (re)populated.
    /// </summary>
    public abstract class CacheList<T> where T : class
    {
        public class OnPopulateListEventData
        {
            public T[] Items;
        }

        [Serializable]
        public class PopulateListEvent : UnityEvent<OnPopulateListEventData>
        {
        }

        public PopulateListEvent OnPopulateListEvent = new PopulateListEvent();

        protected Addon m_owner;

        private readonly List<T> m_items = new List<T>();

        protected CacheList(Addon _owner)
        {
            m_owner = _owner;
        }

        public T[] Items
        {
            get
            {
                return m_items.ToArray();
            }
        }

        /// <summary>
        /// True when the items come from local data and the callback runs at once.
        /// </summary>
        protected abstract bool DataIsLocal { get; }

        protected abstract void PopulateListImpl(Action<T[]> _callback);

        protected abstract bool IsDuplicatedImpl(T _newItem, T _oldItem);

        protected abstract void RemoveImpl(T _oldItem, Action<bool> _callback);

        public void Populate()
        {
            PopulateListImpl(_items =>
            {
                m_items.Clear();
                foreach (T l_item in _items)
                {
                    if (!m_items.Any(_old => IsDuplicatedImpl(l_item, _old)))
                    {
                        m_items.Add(l_item);
                    }
                }
                OnPopulateListEvent.Invoke(new OnPopulateListEventData { Items = Items });
            });
        }
    }
}
