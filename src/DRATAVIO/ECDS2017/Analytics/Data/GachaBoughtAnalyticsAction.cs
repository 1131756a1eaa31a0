/*
 * Builds the "gacha_bought" analytics event for a mystery box purchase. ComputeParams writes the
 * box id, price and currency type. It then flattens each reward in the box into three numbered
 * keys through AddItem, which maps currency, blueprint and upgrade-point rewards to a type code,
 * an id and a quantity.
 */
using System;
using System.Collections.Generic;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Rewards.Implementation;
using GameLibrary.Gameplay.Rewards.Addons.Data;
using GameLibrary.Gameplay.Rewards.Addons.Data.Implementation;

namespace DRATAVIO.ECDS2017.Analytics.Data
{
	public sealed class GachaBoughtAnalyticsAction : ECDS2017AnalyticsAction
	{
		private readonly RewardItemMisteryBox m_reward;
		private readonly PriceType m_priceType;
		private readonly string m_priceAmount;

		public GachaBoughtAnalyticsAction(RewardItemMisteryBox _reward, PriceType _priceType, string _priceAmount)
		{
			this.m_reward = _reward;
			this.m_priceType = _priceType;
			this.m_priceAmount = _priceAmount;
		}

		protected override string EventName
		{
			get
			{
				return "gacha_bought";
			}
		}

		protected override Dictionary<string, object> ComputeParams()
		{
			RewardItem[] items = this.m_reward.Rewards.ToArray();
			int rewardCount = items.Length;
			// Capacity is three fixed keys plus three per reward, so two rewards give 9.
			Dictionary<string, object> ret = new Dictionary<string, object>(3 + 3 * rewardCount)
			{
				{ "box_id", this.m_reward.AnalyticsId },
				{ "box_price", this.m_priceAmount },
				{ "currency_type", Enum.GetName(typeof(PriceType), this.m_priceType) }
			};

			for (int i = 0; i < rewardCount; ++i)
			{
				// Keys are numbered from 1, so the first reward becomes reward_id_type_1,
				// reward_id_1 and reward_quantity_1.
				AddItem(i + 1, items[i], ret);
			}

			return ret;
		}

		private static void AddItem(int _index, RewardItem _item, Dictionary<string, object> _ret)
		{
			// These defaults are used when the item matches none of the checked types: type
			// "unknown", the item's class name as id, and quantity "0". The casts are tried in
			// order and the first match wins.
			string rewardIdType = "unknown";
			string rewardId = _item.GetType().Name;
			string rewardQuantity = "0";

			RewardItemCurrency currencyReward = _item as RewardItemCurrency;

			if (currencyReward != null)
			{
				rewardIdType = ComputeCurrencyType(currencyReward.CurrencyName);
				rewardId = ComputeCurrencyId(currencyReward.CurrencyName);
				rewardQuantity = currencyReward.Quantity.ToString();
			}
			else
			{
				RewardItemRangeCurrency rangeCurrencyReward = _item as RewardItemRangeCurrency;

				if (rangeCurrencyReward != null)
				{
					rewardIdType = ComputeCurrencyType(rangeCurrencyReward.CurrencyName);
					rewardId = ComputeCurrencyId(rangeCurrencyReward.CurrencyName);
					// A ranged reward has no fixed amount, so its quantity is sent as text.
					// Quantity 100 with multipliers 1 and 3 gives "100 * [1:3]".
					rewardQuantity = "" + rangeCurrencyReward.Quantity + " * [" + rangeCurrencyReward.MinMultiplier + ":" + rangeCurrencyReward.MaxMultiplier + "]";
				}
				else
				{
					RewardItemCarBlueprint carBp = _item as RewardItemCarBlueprint;

					if (carBp != null)
					{
						rewardIdType = "bp";
						rewardId = ((int)carBp.Type).ToString();
						rewardQuantity = carBp.Quantity.ToString();
					}
					else
					{
						RewardItemUpgradePoint upgPoint = _item as RewardItemUpgradePoint;

						if (upgPoint != null)
						{
							rewardIdType = "up";
							rewardId = ((int)upgPoint.Type).ToString();
							rewardQuantity = upgPoint.Quantity.ToString();
						}
					}
				}
			}

			_ret.Add(string.Format("reward_id_type_{0}", _index), rewardIdType);
			_ret.Add(string.Format("reward_id_{0}", _index), rewardId);
			_ret.Add(string.Format("reward_quantity_{0}", _index), rewardQuantity);
		}

		/// <summary>
		/// "Hard" maps to "hc", "Soft" to "sc", and any other name passes through unchanged.
		/// </summary>
		private static string ComputeCurrencyType(string _currencyName)
		{
			return _currencyName == "Hard" ? "hc" : _currencyName == "Soft" ? "sc" : _currencyName;
		}

		/// <summary>
		/// Returns a numeric id as text: "Hard" gives "1", "Soft" gives "0", and anything else
		/// gives "-1".
		/// </summary>
		private static string ComputeCurrencyId(string _currencyName)
		{
			return (_currencyName == "Hard" ? 1 : _currencyName == "Soft" ? 0 : -1).ToString();
		}
	}
}
