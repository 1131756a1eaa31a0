/*
 * Shows a localized warning that an off-road vehicle is needed. While shown, it listens to its
 * configuration's close event and closes itself through the UI backend's window manager. OnHide
 * removes that listener.
 */
using GameLibrary.Core.UI.Windows.ViewController;
using TMPro;
using GameLibrary.Core.UI.Windows.Controller;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Addons;
using GameLibrary.Core.Addons.Interfaces;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	public class B39_InGameInvalidVehicleWindowViewController : PopupWindowViewController
	{
		public TMP_Text       TitleLabel;
		public TMP_Text       MsgLabel;

		protected override void DoTranslateImpl()
		{
			base.DoTranslateImpl();
			this.TitleLabel.text = m_translationMgr.GetString("STR_WARNING");
			this.MsgLabel.text = m_translationMgr.GetString("STR_OFFROAD_VEHICLE_NEEDED");
		}

		protected override void OnPreShow( bool _forward )
		{
			base.OnPreShow(_forward);
			
			var cfg = this.Configuration as B39_InGameInvalidVehicleWindowConfiguration;
			// Without a matching configuration no listener is added, so the configuration cannot
			// close this popup; the labels are still filled by the base translation pass.
			if (cfg != null) 
			{
				cfg.OnClosePoupEvent.AddListener(OnClosePopupEventHandler);
				
				if (m_translationMgr != null)
				{
					this.DoTranslateImpl();
				}
			}
		}

		protected override void OnHide()
		{
			var cfg = this.Configuration as B39_InGameInvalidVehicleWindowConfiguration;
			if (cfg != null) 
			{
				cfg.OnClosePoupEvent.RemoveListener(OnClosePopupEventHandler);
			}

			base.OnHide();
		}

		/// <summary>
		/// Runs when the configuration's ClosePopup is called, and asks for this window to be
		/// closed with ExecuteIfReady priority.
		/// </summary>
		private void OnClosePopupEventHandler()
		{
			var backend = GameApp.Instance.GetAddon<IBackendAddon>(UIBackendAddon.ADDON_TOKEN) as UIBackendAddon;
			
			backend.WindowManager.ClosePopup(
				this.Window.WindowId,
				NavigationActionPriority.ExecuteIfReady
			);
		}
	}
}
