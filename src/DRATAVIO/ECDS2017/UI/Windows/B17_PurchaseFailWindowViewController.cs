/*
 * Fills the purchase-fail popup's title, message and OK button labels from translation keys
 * whenever the base class runs a translation pass.
 */
using GameLibrary.Core.UI.Windows.ViewController;
using TMPro;
using UnityEngine.Purchasing;
using GameLibrary.Revenue.IAP.Addons.Data;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	/// <summary>
	/// Shows fixed localized header, body and OK texts; the configuration does not change the
	/// message.
	/// </summary>
	public class B17_PurchaseFailWindowViewController : PopupWindowViewController
	{
		public InAppPurchaseCatalog Catalog;
		
		public TMP_Text       TitleLabel;
		public TMP_Text       MsgLabel;
		public TMP_Text       ButtonLabel;

		protected override void DoTranslateImpl()
		{
			base.DoTranslateImpl();
			this.TitleLabel.text = m_translationMgr.GetString("STR_PURCHASE_FAIL_HEADER");
			this.MsgLabel.text = m_translationMgr.GetString("STR_PURCHASE_FAIL_BODY");
			this.ButtonLabel.text = m_translationMgr.GetString("STR_OK_BUTTON");
		}

		/// <summary>
		/// Adds nothing to the base show step, because the labels come only from DoTranslateImpl.
		/// </summary>
		protected override void OnPreShow(bool _forward)
		{
			base.OnPreShow(_forward);
		}
	}
}
