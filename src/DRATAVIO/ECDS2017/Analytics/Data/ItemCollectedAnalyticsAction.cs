/*
 * Builds the "item_collected" event from the current car and zone and the collected spawn point's
 * id. When a reward spawner of the game's type is available, it also adds the cluster and group
 * that spawn point belongs to.
 */
using System.Collections.Generic;
using DRATAVIO.ECDS2017.Gameplay.Rewards;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using GameLibrary.Gameplay.Rewards;

namespace DRATAVIO.ECDS2017.Analytics.Data
{
	public sealed class ItemCollectedAnalyticsAction : ECDS2017AnalyticsAction
	{
		private readonly RewardSpawnPoint m_spawnPoint;

		public ItemCollectedAnalyticsAction(RewardSpawnPoint _spawnPoint)
		{
			this.m_spawnPoint = _spawnPoint;
		}

		protected override string EventName
		{
			get
			{
				return "item_collected";
			}
		}

		protected override Dictionary<string, object> ComputeParams()
		{
			Dictionary<string, object> ret = new Dictionary<string, object>(8);
			AddCarData(ret);
			AddCurrentZone(ret);
			ret.Add("spawn_id", this.m_spawnPoint.Id);
			ECDS2017RewardSpawner spawner = GetECDS2017RewardSpawner();

			// The spawner instance only gates the lookup, which is a static call. Without a
			// spawner, the cluster and group_item keys are left out.
			if (spawner != null)
			{
				ClusterType clusterId;
				GroupType groupType;

				ECDS2017RewardSpawner.FindClusterAndGroup4SpawnPoint(this.m_spawnPoint.Id, out clusterId, out groupType);

				ret.Add("cluster", ((int)clusterId).ToString());
				ret.Add("group_item", ((int)groupType).ToString());
            }

			return ret;
		}

	}
}
