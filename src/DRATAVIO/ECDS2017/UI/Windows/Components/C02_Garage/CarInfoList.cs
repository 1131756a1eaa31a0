/*
 * Drives the garage's car picker as a single-select proxy list: the cached list fills itself from
 * the AvailableCars asset, each spawned item's CarInfoProxy serves as its proxy, and SelectCar,
 * SelectPrevious and SelectNext select an item either by car type or by a step from the current
 * selection.
 */
using System;
using System.Linq;
using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using GameLibrary.Core.Addons;
using GameLibrary.Core.Addons.Utils;
using GameLibrary.Core.UI.Windows.Utils;
using UnityEngine;

namespace DRATAVIO.ECDS2017.UI.Windows.Components.C02_Garage
{
    /// <summary>
    /// Single-select list of the garage's cars; the arrows move the selection, wrapping at the
    /// ends.
    /// </summary>
    public class CarInfoList : ProxySelectableList<CarInfo>
    {
        public AvailableCars Cars;

        public override bool AllowMultiSelection
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The selected car's proxy, or null when nothing is selected.
        /// </summary>
        public CarInfoProxy GetSelectedProxy
        {
            get
            {
                // Reading only the first selected entry is enough because AllowMultiSelection is
                // false.
                return m_selecteds.Count > 0 ? m_selecteds[0] as CarInfoProxy : null;
            }
        }

        public void SelectCar(CarType _carType)
        {
            ProxyListItem<CarInfo> l_item = m_items.FirstOrDefault(_i => _i.Item.CarType == _carType);
            if (l_item != null)
            {
                l_item.Select();
            }
        }

        public void SelectPrevious()
        {
            SelectAt(-1);
        }

        public void SelectNext()
        {
            SelectAt(1);
        }

        protected override CacheList<CarInfo> CreateCachedItemList(Addon theAddon)
        {
            return new CachedCarInfoList(Cars, m_theAddon);
        }

        protected override ProxyListItem<CarInfo> GetProxyComponent(GameObject go)
        {
            return go.GetComponent<CarInfoProxy>();
        }

        private void SelectAt(int _step)
        {
            int l_index = m_items.IndexOf(GetSelectedProxy) + _step;
            // Adding Count before the modulo wraps the ends: with 5 items, stepping back from
            // index 0 gives (-1 + 5) % 5 = 4, the last item, and stepping forward from index 4
            // gives 9 % 5 = 4... rather (5 + 5) % 5 = 0, the first item.
            m_items[(l_index + m_items.Count) % m_items.Count].Select();
        }

        /// <summary>
        /// The cars of the AvailableCars asset; none is ever removed.
        /// </summary>
        private sealed class CachedCarInfoList : CacheList<CarInfo>
        {
            private readonly AvailableCars m_cars;

            public CachedCarInfoList(AvailableCars _cars, Addon _owner) : base(_owner)
            {
                m_cars = _cars;
            }

            protected override bool DataIsLocal
            {
                get
                {
                    return true;
                }
            }

            protected override void PopulateListImpl(Action<CarInfo[]> _callback)
            {
                // The whole array of the asset is handed to the callback at once, with no wait.
                _callback(m_cars.Cars);
            }

            protected override bool IsDuplicatedImpl(CarInfo _newItem, CarInfo _oldItem)
            {
                // Two entries count as duplicates only when they are the same CarInfo object.
                return _newItem == _oldItem;
            }

            protected override void RemoveImpl(CarInfo _oldItem, Action<bool> _callback)
            {
                _callback(false);
            }
        }
    }
}
