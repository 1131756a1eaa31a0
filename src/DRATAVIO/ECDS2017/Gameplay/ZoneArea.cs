using DRATAVIO.ECDS2017.Analytics;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using DRATAVIO.ECDS2017.SaveGame.Data;
using DRATAVIO.ECDS2017.UI.Windows;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Addons;
using GameLibrary.Core.UI.Windows.Controller;
using GameLibrary.Core.UI.Windows.Database;
using GameLibrary.Gameplay.Tweaks.Addons;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Gameplay
{
    /// <summary>
    /// The trigger of one zone of the drive level. The car entering an owned zone makes it the
    /// current zone, and an off-road zone entered with a car of another class opens the
    /// invalid-vehicle popup; entering a locked zone opens the zone-locked popup. Leaving the
    /// zone closes them.
    /// </summary>
    [RequireComponent(typeof(SetZoneOnSlot))]
    public class ZoneArea : MonoBehaviour
    {
        public B38_InGameZoneLockedWindowConfiguration LockedConfiguration;

        /// <summary>
        /// Set only on an off-road zone.
        /// </summary>
        public B39_InGameInvalidVehicleWindowConfiguration InvalidVehicleConfiguration;

        private void OnTriggerEnter(Collider _car)
        {
            GameApp l_app = GameApp.Instance;
            ECDS2017Slot l_slot = l_app.UserMgr.GetCurrentUser.GetCurrentSlot<ECDS2017Slot>();
            WindowManager l_windowMgr = ((UIBackendAddon)l_app.GetAddon<IBackendAddon>(UIBackendAddon.ADDON_TOKEN)).WindowManager;
            SetZoneOnSlot l_zone = GetComponent<SetZoneOnSlot>();
            if (!l_slot.GetZoneData(l_zone.ZoneType).Owned.StoredValue)
            {
                l_windowMgr.NavigateTo(WindowId.B38_InGameZoneLocked, LockedConfiguration, NavigationActionPriority.ExecuteIfReady);
                return;
            }
            l_zone.SetCurrentZone();
            ECDS2017TweaksData l_tweaks = (ECDS2017TweaksData)((TweaksBackendAddon)l_app.GetAddon<IBackendAddon>(TweaksBackendAddon.ADDON_TOKEN)).Data;
            if (InvalidVehicleConfiguration != null && l_tweaks.GetCarClassFromCarId(l_slot.SelectedCarType) != CarClassType.OFFROAD)
            {
                l_windowMgr.NavigateTo(WindowId.B39_InGameInvalidVehicle, InvalidVehicleConfiguration, NavigationActionPriority.ExecuteIfReady);
            }
        }

        private void OnTriggerExit(Collider _car)
        {
            LockedConfiguration.ClosePopup();
            if (InvalidVehicleConfiguration != null)
            {
                InvalidVehicleConfiguration.ClosePopup();
            }
        }
    }
}
