/*
 * Unity component that caches its sibling reward item proxy in Awake and, on OnClick, sends an
 * item_activated event for the proxy's current item.
 */
using DRATAVIO.ECDS2017.Analytics.Data;
using DRATAVIO.ECDS2017.UI.Windows.Components.B01_Rewards;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Analytics
{
	[RequireComponent(typeof(ECDS2017RewardItemProxy))]
	public class ItemActivatedFireAnalytics : MonoBehaviour
	{
		private ECDS2017RewardItemProxy m_rewardProxy;

		public ItemActivatedFireAnalytics()
		{
		}

		private void Awake()
		{
			this.m_rewardProxy = GetComponent<ECDS2017RewardItemProxy>();
		}

		public void OnClick()
		{
			// Nothing is sent when the proxy or its item is missing.
			if (m_rewardProxy != null && m_rewardProxy.Item != null)
			{
				new ItemActivatedAnalyticsAction(this.m_rewardProxy.Item).Send();
			}
		}
	}
}
