/*
 * Fills the price label once in Awake and overrides the base button's two purchase-outcome hooks.
 * Each hook builds a new window configuration asset that carries the product, plus the failure
 * reason on a failure. It then hands that configuration to NavigateTo, which finds the UI backend
 * addon by its token and asks its window manager to open the window.
 */
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Addons;
using GameLibrary.Core.UI.Windows.Controller;
using GameLibrary.Core.UI.Windows.Database;
using GameLibrary.Core.UI.Windows.ViewController;
using GameLibrary.Revenue.IAP.UI.Windows.Components;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;

namespace DRATAVIO.ECDS2017.UI.Windows.Components
{
	/// <summary>
	/// The game's buy button: shows the product's price and opens the purchase success or fail
	/// popup with the product once its purchase ends.
	/// </summary>
	public class ECDS2017BuyProductButton : BuyProductButton
	{
		public TMP_Text AmountLabel;

		private void Awake()
		{
			// Product must be assigned before Awake, because its price is read here.
			this.AmountLabel.text = this.Product.PriceDisplay;
		}

		protected override void OnPurchaseSuccess()
		{
			B16_PurchaseSuccessWindowConfiguration l_cfg = ScriptableObject.CreateInstance<B16_PurchaseSuccessWindowConfiguration>();
			l_cfg.Item = this.Product;
			NavigateTo(WindowId.B16_PurchaseSuccess, l_cfg);
		}

		protected override void OnPurchaseFail(PurchaseFailureReason _reason)
		{
			B17_PurchaseFailWindowConfiguration l_cfg = ScriptableObject.CreateInstance<B17_PurchaseFailWindowConfiguration>();
			l_cfg.Item = this.Product;
			l_cfg.Error = _reason;
			NavigateTo(WindowId.B17_PurchaseFail, l_cfg);
		}

		private static void NavigateTo(WindowId _id, WindowConfiguration _cfg)
		{
			UIBackendAddon l_ui = (UIBackendAddon)GameApp.Instance.GetAddon<IBackendAddon>(UIBackendAddon.ADDON_TOKEN);
			l_ui.WindowManager.NavigateTo(_id, _cfg, NavigationActionPriority.ExecuteIfReady);
		}
	}
}
