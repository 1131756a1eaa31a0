/*
 * Configuration for the purchase success popup, holding the in-app purchase item the popup is
 * shown for.
 */
using UnityEngine;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	// -----------------------------------------
	using GameLibrary.Revenue.IAP.Addons.Data;
	using GameLibrary.Core.UI.Windows.ViewController;

	// -----------------------------------------

	public class B16_PurchaseSuccessWindowConfiguration : WindowConfiguration
	{
		public InAppPurchaseItem	Item;
	}
}
