/*
 * Unity component that caches the required BuyProductButton in Awake and, on OnClick, sends a
 * revenue_start event with the button product's name and the Attribution field.
 */
using DRATAVIO.ECDS2017.Analytics.Data;
using GameLibrary.Revenue.IAP.UI.Windows.Components;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Analytics
{
	[RequireComponent(typeof(BuyProductButton))]
	public class RevenueStartedFireAnalytics : MonoBehaviour
	{
        public string Attribution;

		private BuyProductButton m_buyButton;

		public RevenueStartedFireAnalytics()
		{
		}

		private void Awake()
		{
			this.m_buyButton = GetComponent<BuyProductButton>();
		}

		public void OnClick()
		{
			new RevenueStartedAnalyticsAction(this.m_buyButton.Product.ProductName, this.Attribution).Send();
		}
	}
}
