using System.Collections;
using DRATAVIO.ECDS2017.SaveGame.Data;
using DRATAVIO.ECDS2017.UI.Windows;
using GameLibrary.Core.App;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Gameplay
{
    /// <summary>
    /// Spawns the slot's selected car at the start of its selected zone, makes the camera follow
    /// it, then, once the action-phase screen is shown, tells it the car is there.
    /// </summary>
    public class CarLoader : MonoBehaviour
    {
        /// <summary>
        /// One per car, in the order of CarType.
        /// </summary>
        public GameObject[] CarPrefabs;

        /// <summary>
        /// Where the drive starts in each zone, in the order of ZoneType.
        /// </summary>
        public Transform[] SpawnPoints;

        public RCC_Camera RCCCameraTarget;

        private IEnumerator Start()
        {
            ECDS2017Slot l_slot = GameApp.Instance.UserMgr.GetCurrentUser.GetCurrentSlot<ECDS2017Slot>();
            GameObject l_car = Instantiate(CarPrefabs[(int)l_slot.SelectedCarType], SpawnPoints[(int)l_slot.SelectedZoneType]);
            RCCCameraTarget._playerCar = l_car.transform;

            C06_ActionPhaseWindowViewController l_actionPhase;
            while ((l_actionPhase = FindObjectOfType<C06_ActionPhaseWindowViewController>()) == null)
            {
                yield return null;
            }
            l_actionPhase.OnActionPhaseSceneLoaded();
        }
    }
}
