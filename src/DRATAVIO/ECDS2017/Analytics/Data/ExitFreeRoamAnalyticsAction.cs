/*
 * Builds the "exit_free_roam" event from the current car's id and upgrade levels and the current
 * zone, all read from the slot when parameters are computed.
 */
using System.Collections.Generic;

namespace DRATAVIO.ECDS2017.Analytics.Data
{
	public sealed class ExitFreeRoamAnalyticsAction : ECDS2017AnalyticsAction
	{
		public ExitFreeRoamAnalyticsAction()
		{
		}

		protected override string EventName
		{
			get
			{
				return "exit_free_roam";
			}
		}

		protected override Dictionary<string, object> ComputeParams()
		{
			Dictionary<string, object> ret = new Dictionary<string, object>(5);
			AddCarData(ret);
			AddCurrentZone(ret);
			return ret;
		}
	}
}
