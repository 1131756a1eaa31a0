/*
 * Base for the game's analytics actions. It adds shared helpers that read the current user's slot
 * through GameApp and write car and zone parameters into a subclass's parameter dictionary, plus
 * typed access to the base tweaks data and reward spawner.
 */
using System;
using System.Collections.Generic;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Rewards;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Core.App;
using GameLibrary.Core.Utils;
using GameLibrary.Gameplay.Rewards;

namespace DRATAVIO.ECDS2017.Analytics.Data
{
	public abstract class ECDS2017AnalyticsAction : GameLibrary.OnLine.Analytics.Addons.Data.AnalyticsAction
	{
		protected ECDS2017AnalyticsAction()
		{
		}

		/// <summary>
		/// Adds four keys, so the dictionary must not already hold any of them or Add throws.
		/// Stored upgrade levels are sent plus one, so a stored 0 becomes 1. With no current car,
		/// placeholder id "0" and "-1" levels are sent instead.
		/// </summary>
		protected static void AddCarData(Dictionary<string, object> _ret)
		{
			CarData carData = GetCurrentCarData();

			if (carData != null)
			{
				_ret.Add("vehicle_id", ((int)carData.CarType).ToString());
				_ret.Add("upgrade_power", carData.SpeedUpdadeLevel.StoredValue + 1);
				_ret.Add("upgrade_control", carData.HandlingUpgradeLevel.StoredValue + 1);
				_ret.Add("upgrade_brakes", carData.BrakeUpgradeLevel.StoredValue + 1);
			}
			else
			{
				_ret.Add("vehicle_id", "0");
				_ret.Add("upgrade_power", "-1");
				_ret.Add("upgrade_control", "-1");
				_ret.Add("upgrade_brakes", "-1");
			}
		}

		protected static void AddCurrentZone(Dictionary<string, object> _ret)
		{
			AddZone(_ret, GetCurrentSlot().CurrenZone);
		}

		protected static void AddZone(Dictionary<string, object> _ret, ZoneType _zone)
		{
			_ret.Add("zone", Enum.GetName(typeof(ZoneType), _zone));
		}

		protected static CarData GetCurrentCarData()
		{
			return GetCurrentSlot().CurrentCarData;
		}

		protected static ECDS2017Slot GetCurrentSlot()
		{
			return GameApp.Instance.UserMgr.GetCurrentUser.GetCurrentSlot<ECDS2017Slot>();
		}

		/// <summary>
		/// Both typed getters use an as-cast and return null when the base object is of another
		/// type.
		/// </summary>
		protected ECDS2017TweaksData GetECDS2017TweaksData()
		{
			return this.GetTweaksData() as ECDS2017TweaksData;
		}

		protected ECDS2017RewardSpawner GetECDS2017RewardSpawner()
		{
			return this.GetRewardSpawner() as ECDS2017RewardSpawner;
		}
	}
}
