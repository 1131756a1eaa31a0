/*
 * Runs the confirm popup shown after car customization: Apply is shown when the color is owned,
 * and Purchase with the configured price otherwise. Each button handler fires the matching
 * configuration event first and then closes the popup through the UI backend's window manager.
 * This order means the listener runs while the window is still open.
 */
using GameLibrary.Core.UI.Windows.ViewController;
using GameLibrary.Core.UI.Windows.Controller;
using UnityEngine;
using DRATAVIO.ECDS2017.Gameplay.Common;
using TMPro;
using UnityEngine.UI;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Addons;
using GameLibrary.Core.Utils;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	public class B22_CustomizationConfirmWindowViewController : PopupWindowViewController
	{
		public AvailableCarColors AvailableCarColors;
		
		public TMP_Text TitleLabel;
		
		public TMP_Text SubTitleLabel;
		public TMP_Text PaintLabel;

		public TMP_Text RightButtonLabel;
		
		public TMP_Text ApplyLabel;
		public Button ApplyButton;
		public TMP_Text ApplyButtonLabel;
		
		public Button PurchaseButton;
		public TMP_Text PurchaseButtonLabel;
		
		protected override void DoTranslateImpl()
		{
			base.DoTranslateImpl();
			this.TitleLabel.text = this.m_translationMgr.GetString("STR_APPLY_CHANGES");
			this.SubTitleLabel.text = this.m_translationMgr.GetString("STR_LOSE_PROGRESS");
			this.PaintLabel.text = this.m_translationMgr.GetString("STR_BUY_PAINT");
			this.RightButtonLabel.text = this.m_translationMgr.GetString("STR_DISCARD_BUTTON");
			this.ApplyButtonLabel.text = this.m_translationMgr.GetString("STR_OK_BUTTON");
			this.ApplyLabel.text = this.m_translationMgr.GetString("STR_APPLY_CHANGES");
			// Until a configuration is assigned, only the fixed labels are set; the price is
			// filled once a configuration exists.
			if (Configuration != null)
			{
				this.PurchaseButtonLabel.text = (this.Configuration as B22_CustomizationConfirmWindowConfiguration)
					.PaintPrice;
			}
		}

		protected override void OnPreShow(bool _forward)
		{
			base.OnPreShow(_forward);
			// Expects the configuration to be a B22_CustomizationConfirmWindowConfiguration.
			// Exactly one of the two buttons ends up active: for example, ColorIsOwned false shows
			// Purchase and hides Apply.
			var config = (this.Configuration as B22_CustomizationConfirmWindowConfiguration);
			this.ApplyButton.gameObject.SetActive(config.ColorIsOwned);
			this.PurchaseButton.gameObject.SetActive(!config.ColorIsOwned);

			// Refreshes the price for the configuration that is now being shown.
			if (this.m_translationMgr != null)
			{
				this.PurchaseButtonLabel.text = config.PaintPrice;
			}
		}

		public void OnDiscardClickEventHandler()
		{
			(this.Configuration as B22_CustomizationConfirmWindowConfiguration).OnDiscardClickEvent.Invoke();
			this.ClosePopup();
		}

		public void OnApplyColorClickEventHandler()
		{
			(this.Configuration as B22_CustomizationConfirmWindowConfiguration).OnApplyClickEvent.Invoke();
			this.ClosePopup();
		}
		
		public void OnPurchaseColorClickEventHandler()
		{
			(this.Configuration as B22_CustomizationConfirmWindowConfiguration).OnPurchaseClickEvent.Invoke();
			this.ClosePopup();
		}

		/// <summary>
		/// Asks the UI backend addon to close this window by its id, with ExecuteIfReady priority.
		/// </summary>
		private void ClosePopup()
		{
			var backend = GameApp.Instance.GetAddon<IBackendAddon>(UIBackendAddon.ADDON_TOKEN) as UIBackendAddon;
			
			backend.WindowManager.ClosePopup(
				this.Window.WindowId,
				NavigationActionPriority.ExecuteIfReady
			);
		}
	}
}
