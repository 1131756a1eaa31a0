/*
 * Builds the "incentivized_video" event from a caller-given video location and an hour value.
 */
using System.Collections.Generic;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.Utils;
using GameLibrary.OnLine.Time.Addons;

namespace DRATAVIO.ECDS2017.Analytics.Data
{
	public sealed class IncentivizedVideoAnalyticsAction : ECDS2017AnalyticsAction
	{
		private readonly string m_videoLocation;

		public IncentivizedVideoAnalyticsAction(string _videoLocation)
		{
			this.m_videoLocation = _videoLocation;
		}

		protected override string EventName
		{
			get
			{
				return "incentivized_video";
			}
		}

		protected override Dictionary<string, object> ComputeParams()
		{
			// The time manager is fetched by token and cast to its concrete type. local_time is
			// the hour of the last server time it received, sent as text, so 14:30 gives "14".
			TimeManagerBackendAddon timeMgr = (TimeManagerBackendAddon)GameApp.Instance.GetAddon<IBackendAddon>(TimeManagerBackendAddon.ADDON_TOKEN);

			return new Dictionary<string, object>(2)
			{
				{ "video_location", this.m_videoLocation },
				{ "local_time", timeMgr.LastReceivedServerTime.Hour.ToString() }
			};
		}
	}
}
