/*
 * Builds the "item_claimed" event for an opened mystery box, recording the box id, the open type
 * from the x2 flag, and each contained reward as three numbered keys. The reward encoding in
 * AddItem and its two currency helpers matches GachaBoughtAnalyticsAction's, so both events
 * describe rewards with the same codes and must change together.
 */
using System.Collections.Generic;
using DRATAVIO.ECDS2017.Gameplay.Rewards.Implementation;
using GameLibrary.Gameplay.Rewards.Addons.Data;
using GameLibrary.Gameplay.Rewards.Addons.Data.Implementation;

namespace DRATAVIO.ECDS2017.Analytics.Data
{
	public sealed class ItemClaimedAnalyticsAction : ECDS2017AnalyticsAction
	{
		private readonly RewardItemMisteryBox m_reward;
		private readonly bool m_isX2;

		public ItemClaimedAnalyticsAction(RewardItemMisteryBox _reward, bool _isX2)
		{
			this.m_reward = _reward;
			this.m_isX2 = _isX2;
		}

		protected override string EventName
		{
			get
			{
				return "item_claimed";
			}
		}

		protected override Dictionary<string, object> ComputeParams()
		{
			RewardItem[] items = this.m_reward.Rewards.ToArray();
			int rewardCount = items.Length;
			Dictionary<string, object> ret = new Dictionary<string, object>(3 + 3 * rewardCount)
			{
				{ "box_id", this.m_reward.AnalyticsId },
				{ "open_type", this.m_isX2 ? "x2" : "normal" }
			};

			for (int i = 0; i < rewardCount; ++i)
			{
				// Rewards are numbered from 1 in the order the box's Rewards collection yields
				// them, so three rewards add keys ending _1 to _3.
				AddItem(i + 1, items[i], ret);
			}

			return ret;
		}


		private static void AddItem(int _index, RewardItem _item, Dictionary<string, object> _ret)
		{
			// The fallback values survive only when none of the four casts match, and the first
			// matching cast decides the encoding.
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
					// Ranged currency quantities are sent as text, such as "50 * [2:4]" for
					// Quantity 50 with multipliers 2 and 4.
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
		/// Maps "Hard" to "hc" and "Soft" to "sc"; other currency names are returned as they are.
		/// </summary>
		private static string ComputeCurrencyType(string _currencyName)
		{
			return _currencyName == "Hard" ? "hc" : _currencyName == "Soft" ? "sc" : _currencyName;
		}

		/// <summary>
		/// Gives "1" for "Hard", "0" for "Soft" and "-1" for any other name, including null.
		/// </summary>
		private static string ComputeCurrencyId(string _currencyName)
		{
			return (_currencyName == "Hard" ? 1 : _currencyName == "Soft" ? 0 : -1).ToString();
		}
	}
}
