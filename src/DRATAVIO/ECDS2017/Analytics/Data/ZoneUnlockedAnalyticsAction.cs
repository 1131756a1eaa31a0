/*
 * Builds the "zone_unlocked" event with the zone's id and name, whether it is an expansion, the
 * user's total played time from the time manager's saved data, and a session count taken across
 * every registered analytics addon.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using GameLibrary.Core.App;
using GameLibrary.Core.SaveGame.Data;
using GameLibrary.Core.Utils;
using GameLibrary.OnLine.Analytics.Addons.Interfaces;
using GameLibrary.OnLine.Time.Addons;
using GameLibrary.OnLine.Time.SaveGame.Data;

namespace DRATAVIO.ECDS2017.Analytics.Data
{
	public sealed class ZoneUnlockedAnalyticsAction : ECDS2017AnalyticsAction
	{
		private readonly ZoneType m_zoneId;

		public ZoneUnlockedAnalyticsAction(ZoneType _zoneId)
		{
			this.m_zoneId = _zoneId;
		}

		protected override string EventName
		{
			get
			{
				return "zone_unlocked";
			}
		}

		protected override Dictionary<string, object> ComputeParams()
		{
            GameApp app = GameApp.Instance;
            UserData userData = app.UserMgr.GetCurrentUser;
            TimeManagerAddonUserData timeData = (TimeManagerAddonUserData)userData.GetAddonData(TimeManagerBackendAddon.ADDON_TOKEN);
            // Takes the largest TotalSessions among the analytics addons. The appended zero keeps
            // Max from throwing when there are none and sets a floor of 0, so counts 12 and 15
            // give 15 and no addons give 0.
            double maxSessions = app.GetAddons<IAnalyticsAddon>()
                                    .Select(_addon => _addon.GetUserData().TotalSessions)
                                    .Concat(new double[1])
                                    .Max();
            string zoneName = Enum.GetName(typeof(ZoneType), this.m_zoneId);
			return new Dictionary<string, object>(3)
			{
                { "zone_id", ((int)this.m_zoneId) },
				{ "zone_name", zoneName },
                { "zone_or_expansion", zoneName != null && zoneName.Contains("EXPANSION") ? "expansion" : "zone" },
                { "gameplay_time", timeData.TotalPlayedTime },
				{ "sessions", maxSessions }
			};
		}
	}
}
