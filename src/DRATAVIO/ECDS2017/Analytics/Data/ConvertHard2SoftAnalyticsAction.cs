/*
 * Builds the "sc_bought" analytics event from a currency pack id and a hard-currency amount, both
 * taken as strings and passed unchanged into its two parameters.
 */
using System.Collections.Generic;

namespace DRATAVIO.ECDS2017.Analytics.Data
{
	public sealed class ConvertHard2SoftAnalyticsAction : ECDS2017AnalyticsAction
	{
		private readonly string m_packId;
		private readonly string m_hardCurrencyAmount;

		public ConvertHard2SoftAnalyticsAction(string _packId, string _hardCurrencyAmount)
		{
			this.m_packId = _packId;
			this.m_hardCurrencyAmount = _hardCurrencyAmount;
		}

		protected override string EventName
		{
			get
			{
				return "sc_bought";
			}
		}

		protected override Dictionary<string, object> ComputeParams()
		{
			return new Dictionary<string, object>(2)
			{
				{ "currency_pack", this.m_packId },
				{ "hc_quantity", this.m_hardCurrencyAmount }
			};
		}		
	}
}
