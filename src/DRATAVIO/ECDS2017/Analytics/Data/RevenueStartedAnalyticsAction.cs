/*
 * Builds the "revenue_start" event from a purchase id and an attribution string, both stored at
 * construction and passed through unchanged. RevenueStartedFireAnalytics supplies a product name
 * as the purchase id.
 */
using System.Collections.Generic;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;

namespace DRATAVIO.ECDS2017.Analytics.Data
{
	public sealed class RevenueStartedAnalyticsAction : ECDS2017AnalyticsAction
	{
		private readonly string m_purchaseId;
		private readonly string m_attribution;

		public RevenueStartedAnalyticsAction(string _purchaseId, string _attribution)
		{
			this.m_purchaseId = _purchaseId;
			this.m_attribution = _attribution;
		}

		protected override string EventName
		{
			get
			{
				return "revenue_start";
			}
		}

		protected override Dictionary<string, object> ComputeParams()
		{
			return new Dictionary<string, object>(2)
			{
				{ "purchase_id", this.m_purchaseId },
				{ "attribution", this.m_attribution },
			};
		}
	}
}
