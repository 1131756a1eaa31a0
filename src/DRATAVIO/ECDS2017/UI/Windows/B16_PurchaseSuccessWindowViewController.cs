/*
 * Shows a purchase-success popup with a localized title and a copy of the bought product's UI
 * prefab, with that copy's purchase button hidden. The prefab is found in Catalog by product name.
 * The copy is created in OnPreShow and destroyed in OnHide.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using GameLibrary.Core.UI.Windows.ViewController;
using GameLibrary.Revenue.IAP.Addons.Data;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	public class B16_PurchaseSuccessWindowViewController : PopupWindowViewController
	{
		public InAppPurchaseCatalog Catalog;
		
		public TMP_Text            TitleLabel;

		public Transform           ParentGO;
		
		private GameObject 				m_toBeDeleted;

		protected override void DoTranslateImpl()
		{
			base.DoTranslateImpl();
			this.TitleLabel.text = m_translationMgr.GetString("STR_PURCHASE_SUCCESS");
		}

		protected override void OnPreShow(bool _forward)
		{
			base.OnPreShow(_forward);

			var cfg = this.Configuration as B16_PurchaseSuccessWindowConfiguration;
			// Skips when a copy already exists, so a repeated show adds no second one. Also skips
			// when the configuration is not a purchase-success one.
			if (m_toBeDeleted != null || cfg == null)
			{
				return;
			}
			
			var item = Catalog.Products.FirstOrDefault(_p => _p.ProductName == cfg.Item.ProductName);
			// A product name that is not in Catalog leaves the popup showing only the title.
			if (item == null)
			{
				return;
			}

			m_toBeDeleted = Object.Instantiate<GameObject>(item.PrefabUI, ParentGO);
			var l_packItem = m_toBeDeleted.GetComponent<DRATAVIO.ECDS2017.UI.Components.PurchasePackItem>();
			l_packItem.HidePurchaseButton();
		}
		
		protected override void OnHide()
		{
			if (m_toBeDeleted != null)
			{
				Object.Destroy(m_toBeDeleted);
			}
			
			base.OnHide();
		}
	}
}
