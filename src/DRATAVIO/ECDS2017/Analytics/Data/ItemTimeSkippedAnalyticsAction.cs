/*
 * Builds the "item_time_skipped" event from a reward unlocker: the reward's id and full unlock
 * time, the caller's skip type, and the time still pending when the skip happened.
 */
using System.Collections.Generic;
using GameLibrary.Gameplay.Rewards.Addons.Data;

namespace DRATAVIO.ECDS2017.Analytics.Data
{
	public sealed class ItemTimeSkippedAnalyticsAction : ECDS2017AnalyticsAction
	{
		private readonly RewardUnlocker m_unlocker;
		private readonly string m_skipType;

		public ItemTimeSkippedAnalyticsAction(RewardUnlocker _unlocker, string _skipType)
		{
			this.m_unlocker = _unlocker;
			this.m_skipType = _skipType;
		}

		protected override string EventName
		{
			get
			{
				return "item_time_skipped";
			}
		}

		protected override Dictionary<string, object> ComputeParams()
		{
			// time_skiped is RealPendingTime in seconds as a double, including fractions, so 90.5
			// seconds left gives 90.5.
			return new Dictionary<string, object>(4)
			{
				{ "box_id", this.m_unlocker.Reward.AnalyticsId },
				{ "timer", this.m_unlocker.Reward.RequiredTime2UnlockInSeconds },
				{ "skip_type", this.m_skipType },
				{ "time_skiped", this.m_unlocker.RealPendingTime.TotalSeconds }
			};
		}
	}
}
