/*
 * Provides a single-selection list of paint colours built from the AvailableCarColors asset.
 * Selecting an entry paints the car on the garage stand and raises OnCarColorChangeEvent with the
 * colour's Id. The stand is looked up once, when the list first populates. Selections made before
 * the stand is found neither repaint it nor raise the event. The default selection is the colour
 * saved on the current slot's car.
 */
using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.UI.Garage;
using GameLibrary.Core.Addons;
using GameLibrary.Core.Addons.Utils;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Windows.Utils;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace DRATAVIO.ECDS2017.UI.Windows.Components.C03_CarConfig
{
    public class CarColorList : ProxySelectableList<CarColor>
    {
        [System.Serializable]
        public class CarColorChangeEvent : UnityEvent<CarColorType>
        {
        }

        public AvailableCarColors CarColors = null;

        public override bool AllowMultiSelection
        {
            get
            {
                return false;
            }
        }

        public CarColorChangeEvent OnCarColorChangeEvent = new CarColorChangeEvent();

        private GarageStandCarSelector m_garageStand = null;

        /// <summary>
        /// Returns null when nothing is selected; otherwise returns the single selected entry cast
        /// to CarColorProxy.
        /// </summary>
        public CarColorProxy GetSelectedProxy
        {
            get
            {
                return m_selecteds.Count > 0 ? m_selecteds[0] as CarColorProxy : null;
            }
        }

        /// <summary>
        /// Feeds the new selection count to the handler by hand, so the stand and listeners are
        /// updated even if no count-change event fires.
        /// </summary>
        public void ResetSelection()
        {
            SelectDefaultItems();
            OnSelectedCountChangeEventHandler(m_selecteds.Count);
        }

        /// <summary>
        /// Passes the list's own m_theAddon as owner rather than the theAddon argument.
        /// </summary>
        protected override CacheList<CarColor> CreateCachedItemList(Addon theAddon)
        {
            return new CachedCarColorList(CarColors, m_theAddon);
        }

        /// <summary>
        /// Cache backed by the colour asset. Data is local, duplicates are matched with ==, and
        /// removals always report failure.
        /// </summary>
        private sealed class CachedCarColorList : CacheList<CarColor>
        {
            protected override bool DataIsLocal
            {
                get
                {
                    return true;
                }
            }

            private AvailableCarColors m_carColors;

            public CachedCarColorList(AvailableCarColors _carColors, Addon owner) : base(owner)
            {
                m_carColors = _carColors;
            }

            protected override void PopulateListImpl(System.Action<CarColor[]> callback)
            {
                // Completes synchronously with a snapshot array of the asset's colours.
                callback.Invoke(m_carColors.Colors.ToArray());
            }

            protected override bool IsDuplicatedImpl(CarColor newItem, CarColor oldItem)
            {
                return newItem == oldItem;
            }

            protected override void RemoveImpl(CarColor oldItem, System.Action<bool> callback)
            {
                callback.Invoke(false);
            }
        }

        protected override void RegisterEvents()
        {
            base.RegisterEvents();

            OnSelectedCountChangeEvent.AddListener(OnSelectedCountChangeEventHandler);
            m_cache.OnPopulateListEvent.AddListener(OnPopulateListEventHandler);
        }

        protected override void UnRegisterEvents()
        {
            OnSelectedCountChangeEvent.RemoveListener(OnSelectedCountChangeEventHandler);
            m_cache.OnPopulateListEvent.RemoveListener(OnPopulateListEventHandler);

            base.UnRegisterEvents();
        }

        protected override ProxyListItem<CarColor> GetProxyComponent(GameObject go)
        {
            return go.GetComponent<CarColorProxy>();
        }

        /// <summary>
        /// Finds the entry whose colour Id matches the saved colour. If there is none, nothing is
        /// selected.
        /// </summary>
        protected override void SelectDefaultItems()
        {
            var theSlot = GameApp.Instance.UserMgr.GetCurrentUser.GetCurrentSlot<SaveGame.Data.ECDS2017Slot>();
            var carColor = theSlot.CurrentCarData.SelectedCarColor;

            var savedColorItem = m_items.FirstOrDefault(_i => _i.Item.Id == carColor);

            if (savedColorItem != null)
            {
                savedColorItem.Select();
            }
        }

        /// <summary>
        /// Finds the stand once, on the first population; later populations reuse it.
        /// </summary>
        protected void OnPopulateListEventHandler(CacheList<CarColor>.OnPopulateListEventData _data)
        {
            if (m_garageStand == null)
            {
                m_garageStand = FindObjectOfType<GarageStandCarSelector>();
            }
        }

        /// <summary>
        /// Only the first selected entry is used, which is consistent with AllowMultiSelection
        /// being false.
        /// </summary>
        private void OnSelectedCountChangeEventHandler(int _count)
        {
            if (_count > 0 && m_garageStand != null)
            {
                var color = m_selecteds[0].Item;
                m_garageStand.ChangePaint(color);
                OnCarColorChangeEvent.Invoke(color.Id);
            }
        }
    }
}
