/*
 * Builds the "game_start" event from the current car's data and a zone fixed at construction
 * rather than the slot's current zone, so the reported zone is the one the caller chose.
 */
using System.Collections.Generic;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;

namespace DRATAVIO.ECDS2017.Analytics.Data
{
	public sealed class GameStartAnalyticsAction : ECDS2017AnalyticsAction
	{
		private readonly ZoneType m_zoneId;

		public GameStartAnalyticsAction(ZoneType _zoneId)
		{
			this.m_zoneId = _zoneId;
		}

		protected override string EventName
		{
			get
			{
				return "game_start";
			}
		}

		protected override Dictionary<string, object> ComputeParams()
		{
			Dictionary<string, object> ret = new Dictionary<string, object>(5);
			AddCarData(ret);
			AddZone(ret, this.m_zoneId);
			return ret;
		}
	}
}
