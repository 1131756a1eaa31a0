/*
 * Currency shop popup configuration. ShowHard true opens the gold tab; the default false opens
 * coins.
 */
using UnityEngine;
using GameLibrary.Core.UI.Windows.ViewController;


namespace DRATAVIO.ECDS2017.UI.Windows
{
	[CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/UI/Window Configuration/Currency Shop Popup")]
	public class CurrencyPopupWindowConfiguration : WindowConfiguration
	{
		public bool ShowHard;

	}
}
