/*
 * Unity component whose OnClick sends an item_time_skipped event for the unlocker held by its
 * proxy field, so that field must be assigned.
 */
using DRATAVIO.ECDS2017.Analytics.Data;
using DRATAVIO.ECDS2017.UI.Windows.Components.B01_Rewards;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Analytics
{
	public class ItemTimeSkippedFireAnalytics : MonoBehaviour
	{
		public SkipType SkipWith;
		public ECDS2017RewardUnlockerProxy UnlockerProxy;

		public ItemTimeSkippedFireAnalytics()
		{
		}

		public void OnClick()
		{

			// CURRENCY is sent as "hc" and any other SkipType as "ad".
			new ItemTimeSkippedAnalyticsAction(UnlockerProxy.Item, this.SkipWith == SkipType.CURRENCY ? "hc" : "ad").Send();
		}

		public enum SkipType
		{
			CURRENCY,
			VIDEO
		}
	}
}
