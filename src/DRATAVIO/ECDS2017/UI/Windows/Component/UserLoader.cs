using System;
using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Core.App;
using GameLibrary.Core.SaveGame.Data;
using UnityEngine;
using UnityEngine.Events;

namespace DRATAVIO.ECDS2017.UI.Windows.Component
{
    /// <summary>
    /// Enabled once the app is ready: reads the saved user or, when none was saved, makes and
    /// saves a new one with the starting currency, the stock car and the free zone, then raises
    /// OnUserDataReadyEvent.
    /// </summary>
    public class UserLoader : MonoBehaviour
    {
        [Serializable]
        public class UserDataReadyEvent : UnityEvent
        {
        }

        public UserDataReadyEvent OnUserDataReadyEvent = new UserDataReadyEvent();

        public AvailableCars Cars;
        public CarType StockCar;
        public ZoneType FreeZone;
        public uint InitialSoftCurrency;
        public uint InitialHardCurrency;

        private void OnEnable()
        {
            UserManager l_userMgr = GameApp.Instance.UserMgr;
            if (!l_userMgr.LoadUser())
            {
                l_userMgr.CreateUser(new ECDS2017Wallet(InitialSoftCurrency, InitialHardCurrency), new ECDS2017Slot(Cars.Cars, StockCar, FreeZone));
                GameApp.Instance.RequestSaveGame(null);
            }
            OnUserDataReadyEvent.Invoke();
        }
    }
}
