/*
 * Configuration for the not-enough-currency popup: which currency is short and the amount needed
 * to choose recommended packs.
 */
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using UnityEngine;
using GameLibrary.Core.UI.Windows.ViewController;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	//--------------------------------------------

	public class B14_NotEnoughCurrencyWindowConfiguration : WindowConfiguration
	{
		public PriceType	CurrencyType;
		public uint			RequiredAmount;
	}
}
