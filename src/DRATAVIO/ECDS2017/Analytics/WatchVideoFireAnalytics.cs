/*
 * Unity component whose OnClick sends an incentivized_video event with its Location field as the
 * video location.
 */
using DRATAVIO.ECDS2017.Analytics.Data;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Analytics
{
	public class WatchVideoFireAnalytics : MonoBehaviour
	{
		public string Location;

		public WatchVideoFireAnalytics()
		{
		}

		public void OnClick()
		{
			new IncentivizedVideoAnalyticsAction(this.Location).Send();
		}
	}
}
