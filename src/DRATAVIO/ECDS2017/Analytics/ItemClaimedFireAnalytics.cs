/*
 * Unity component whose OnClick sends an item_claimed event for Reward and IsX2. Both fields are
 * hidden from the Inspector, so other code must assign them before the click.
 */
using DRATAVIO.ECDS2017.Analytics.Data;
using GameLibrary.Gameplay.Rewards.Addons.Data.Implementation;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Analytics
{
	public class ItemClaimedFireAnalytics : MonoBehaviour
	{
		[HideInInspector]
		public RewardItemMisteryBox Reward;
		[HideInInspector]
		public bool IsX2;

		public ItemClaimedFireAnalytics()
		{
		}

		public void OnClick()
		{
			new ItemClaimedAnalyticsAction(this.Reward, this.IsX2).Send();
		}
	}
}
