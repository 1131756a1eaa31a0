/*
 * Builds the "zone_changed" event from the current car's data, the slot's current zone and the
 * zone that was left. The zone left is fixed at construction, while the current zone is read when
 * parameters are computed.
 */
using System;
using System.Collections.Generic;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;

namespace DRATAVIO.ECDS2017.Analytics.Data
{
	public sealed class ZoneChangedAnalyticsAction : ECDS2017AnalyticsAction
	{
		private readonly ZoneType m_fromZoneId;

		public ZoneChangedAnalyticsAction(ZoneType _fromZoneId)
		{
			this.m_fromZoneId = _fromZoneId;
		}

		protected override string EventName
		{
			get
			{
				return "zone_changed";
			}
		}

		protected override Dictionary<string, object> ComputeParams()
		{
			Dictionary<string, object> ret = new Dictionary<string, object>(6);
			AddCarData(ret);
			AddCurrentZone(ret);
			ret.Add("zone_from", Enum.GetName(typeof(ZoneType), this.m_fromZoneId));
			return ret;
		}
	}
}
