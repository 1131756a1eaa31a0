/*
 * Carries the failed product and Unity IAP's failure reason to the purchase-fail popup.
 */
using GameLibrary.Core.UI.Windows.ViewController;
using GameLibrary.Revenue.IAP.Addons.Data;
using UnityEngine.Purchasing;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	public class B17_PurchaseFailWindowConfiguration : WindowConfiguration
	{
		public InAppPurchaseItem        Item;
		public PurchaseFailureReason    Error;
	}
}
