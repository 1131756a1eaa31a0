/*
 * Unity component whose OnClick sends a CarBoughtAnalyticsAction built from the car info, the
 * price type, the price text currently shown in CurrencyAmount and the discount string.
 */
using DRATAVIO.ECDS2017.Analytics.Data;
using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using TMPro;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Analytics
{
	public class PurchaseCarFireAnalytics : MonoBehaviour
	{
		[HideInInspector]
		public CarInfo CarInfo;
		public PriceType Currency;
		public TMP_Text CurrencyAmount;
        [HideInInspector]
        public string Discount;

		public PurchaseCarFireAnalytics()
		{
		}

		public void OnClick()
		{
			new CarBoughtAnalyticsAction(this.CarInfo, this.Currency, this.CurrencyAmount.text, this.Discount).Send();
		}
	}
}
