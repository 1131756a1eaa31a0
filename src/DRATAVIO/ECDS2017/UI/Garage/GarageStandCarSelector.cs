using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Core.App;
using UnityEngine;

namespace DRATAVIO.ECDS2017.UI.Garage
{
    /// <summary>
    /// The garage stand: shows the model of the current slot's selected car in its paint.
    /// </summary>
    public class GarageStandCarSelector : MonoBehaviour
    {
        public AvailableCarColors CarColors;

        /// <summary>
        /// One model per car, in the order of CarType.
        /// </summary>
        public Renderer[] CarModels;

        private CarData m_shownCar;

        public void ChangePaint(CarColor _color)
        {
            CarModels[(int)m_shownCar.CarType].material.color = _color.Color;
        }

        private void Update()
        {
            CarData l_car = GameApp.Instance.UserMgr.GetCurrentUser.GetCurrentSlot<ECDS2017Slot>().CurrentCarData;
            if (l_car != m_shownCar)
            {
                m_shownCar = l_car;
                foreach (Renderer l_model in CarModels)
                {
                    l_model.gameObject.SetActive(l_model == CarModels[(int)l_car.CarType]);
                }
                ChangePaint(CarColors.GetCarColor4CarColor(l_car.SelectedCarColor));
            }
        }
    }
}
