/*
 * Unity component whose OnClick sends an exit_free_roam event built from the current slot.
 */
using DRATAVIO.ECDS2017.Analytics.Data;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Analytics
{
	public class ExitFreeRoamFireAnalytics : MonoBehaviour
	{
		public ExitFreeRoamFireAnalytics()
		{
		}

		public void OnClick()
		{
			new ExitFreeRoamAnalyticsAction().Send();
		}
	}
}
