/*
 * Unity component whose OnClick sends a gacha_bought event for Reward, using the price type and
 * the text currently displayed in CurrencyAmount as the price.
 */
using DRATAVIO.ECDS2017.Analytics.Data;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using GameLibrary.Gameplay.Rewards.Addons.Data.Implementation;
using TMPro;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Analytics
{
	public class PurchaseGachaFireAnalytics : MonoBehaviour
	{
		public PriceType Currency;
		public TMP_Text CurrencyAmount;
		[HideInInspector]
		public RewardItemMisteryBox Reward;

		public PurchaseGachaFireAnalytics()
		{
		}

		public void OnClick()
		{
			new GachaBoughtAnalyticsAction(this.Reward, this.Currency, this.CurrencyAmount.text).Send();
		}
	}
}
