/*
 * Builds the "item_activated" event from a reward item's spawn point id, analytics id and unlock
 * time in seconds. Only the item reference is stored, so the values are read from the item when
 * parameters are computed, not at construction.
 */
using System.Collections.Generic;
using GameLibrary.Gameplay.Rewards.Addons.Data;

namespace DRATAVIO.ECDS2017.Analytics.Data
{
	public sealed class ItemActivatedAnalyticsAction : ECDS2017AnalyticsAction
	{
		private readonly RewardItem m_rewardItem;

		public ItemActivatedAnalyticsAction(RewardItem _rewardItem)
		{
			this.m_rewardItem = _rewardItem;
		}

		protected override string EventName
		{
			get
			{
				return "item_activated";
			}
		}

		protected override Dictionary<string, object> ComputeParams()
		{
			return new Dictionary<string, object>(2)
			{
				{ "spawn_id", this.m_rewardItem.SpawnPointId },
                { "box_id", this.m_rewardItem.AnalyticsId },
                { "timer", this.m_rewardItem.RequiredTime2UnlockInSeconds }
			};
		}		
	}
}
