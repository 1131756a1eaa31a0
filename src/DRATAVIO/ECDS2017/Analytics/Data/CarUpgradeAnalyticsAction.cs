/*
 * Builds the "car_upgraded" analytics event for one car upgrade. The constructor reads the
 * upgrade's requirement list once and stores the soft-currency price, the upgrade-point kind and
 * amount, and the blueprint name and amount in fields. ComputeParams later combines those fields
 * with the car id and with the car class looked up in the tweaks data.
 */
using System;
using System.Collections.Generic;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.CarUpgrade;
using DRATAVIO.ECDS2017.SaveGame.Data;

namespace DRATAVIO.ECDS2017.Analytics.Data
{
	public class CarUpgradeAnalyticsAction : ECDS2017AnalyticsAction
	{
		private readonly CarData m_carData;
		private readonly string m_upgradeType;
		private readonly int m_upgradeLevel;

		/// <summary>
		/// Price, upgrade-point and blueprint fields keep these defaults ("none" or -1) when no
		/// requirement of that kind is present, so ComputeParams still has a value to send for each
		/// of them.
		/// </summary>
		private readonly int m_scPrice = -1;

		private readonly string m_upgradePointType = "none";
		private readonly int m_upgradePointQuantity = -1;

		private readonly string m_blueprintName = "none";
		private readonly int m_blueprintQuantity = -1;

		public CarUpgradeAnalyticsAction(CarData _carData, UpgradeType _upgradeType, int _upgradeLevel, UpgradeLevel _upgradeData)
		{
			this.m_carData = _carData;
			// Enum.GetName returns null for a value that is not a named UpgradeType member, and
			// ToLower would then throw.
			this.m_upgradeType = Enum.GetName(typeof(UpgradeType), _upgradeType).ToLower();
			this.m_upgradeLevel = _upgradeLevel;

			// A later requirement of the same kind overwrites an earlier one, and the three level
			// requirements share one pair of fields, so the last of them wins. Example:
			// SOFT_CURRENCY 500 plus NEEDED_POWER_LEVEL_AT 2 give sc_price 500, upgrade point
			// "power" with quantity 2, and blueprint "none" with -1.
			foreach(Requirement req in _upgradeData.Requirements)
			{
				switch(req.RequirementType)
				{
					case CarUpgradeParameterType.NEEDED_BRAKE_LEVEL_AT:
						this.m_upgradePointType = "brake";
						this.m_upgradePointQuantity = req.Quantity;
						break;

					case CarUpgradeParameterType.NEEDED_CONTROL_LEVEL_AT:
						this.m_upgradePointType = "control";
						this.m_upgradePointQuantity = req.Quantity;
						break;

					case CarUpgradeParameterType.NEEDED_POWER_LEVEL_AT:
						this.m_upgradePointType = "power";
						this.m_upgradePointQuantity = req.Quantity;
						break;

					case CarUpgradeParameterType.SOFT_CURRENCY:
						this.m_scPrice = req.Quantity;
						break;

					case CarUpgradeParameterType.BLUEPRINT:
						this.m_blueprintName = ECDS2017Wallet.GetBlueprintCurrencyName(_carData.CarType);
						this.m_blueprintQuantity = req.Quantity;
						break;

					default:
						//ignored
						break;

				}
			}
		}

		protected override string EventName
		{
			get
			{
				return "car_upgraded";
			}
		}

		protected override Dictionary<string, object> ComputeParams()
		{
			return new Dictionary<string, object>(6)
			{
				{ "car_id", ((int)this.m_carData.CarType).ToString() },
				{ "class", ((int)this.GetECDS2017TweaksData().GetCarClassFromCarId(this.m_carData.CarType)).ToString() },
				{ "upgrade_parameter", this.m_upgradeType },
				{ "upgrade_level", this.m_upgradeLevel },
				{ "sc_price", this.m_scPrice },
				{ "upgrade_point_type", this.m_upgradePointType }, // "brake" / "control" / "power" /"none"
				{ "upgrade_point_quantity", this.m_upgradePointQuantity },
				{ "blueprint_id", this.m_blueprintName },
				{ "blueprints_quantity", this.m_blueprintQuantity }
			};
		}
	}
}
