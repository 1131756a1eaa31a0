/*
 * Unity component whose SetCurrentZone switches the current slot to ZoneType and reports the
 * change. It does nothing without a valid GameApp or when the zone is unchanged.
 */
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.SaveGame.Data;
using DRATAVIO.ECDS2017.Analytics.Data;
using GameLibrary.Core.App;
using GameLibrary.Core.Utils;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Analytics
{
	public class SetZoneOnSlot : MonoBehaviour
	{
		public ZoneType ZoneType;
		
		public SetZoneOnSlot()
		{
		}

        public void SetCurrentZone()
		{
            if (Singleton<GameApp>.IsInstanceValid)
            {
                ECDS2017Slot currentSlot = Singleton<GameApp>.Instance.UserMgr.GetCurrentUser.GetCurrentSlot<ECDS2017Slot>();

                if (currentSlot.CurrenZone != this.ZoneType)
                {
                    // The action is built before the slot changes, so it captures the zone being
                    // left. It is sent afterwards, so a current-zone read made while sending sees
                    // the new zone.
                    ZoneChangedAnalyticsAction change = new ZoneChangedAnalyticsAction(currentSlot.CurrenZone);
					currentSlot.CurrenZone = this.ZoneType;
                    change.Send();
                }
            }
		}
	}
}
