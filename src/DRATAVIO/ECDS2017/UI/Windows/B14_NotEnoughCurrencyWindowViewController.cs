/*
 * Popup shown when a currency is short. From its configuration it picks soft or hard currency,
 * asks the tweaks data for two recommended packs for the required amount, and instantiates each
 * pack's UI prefab under ParentGO. It also points the store button at the currency shop with the
 * matching tab. Created objects are tracked and destroyed at the start of each configuration and
 * on hide, so repeated showings do not stack items. The title and button texts follow the currency
 * type.
 */
using System.Collections.Generic;
using System.Linq;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Revenue;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.Store;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Input.Model.Navigation;
using GameLibrary.Gameplay.Tweaks.Addons;
using GameLibrary.Revenue.IAP.Addons.Data;
using GameLibrary.Core.UI.Windows.ViewController;
using TMPro;
using UnityEngine;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	//--------------------------------------------

	public class B14_NotEnoughCurrencyWindowViewController : PopupWindowViewController
	{
		/// <summary>
		/// Searched by pack id. Products of other types are ignored.
		/// </summary>
		public InAppPurchaseCatalog	Catalog;

		public Transform	ParentGO;

		public TMP_Text		TitleLabel;

		public InputWindowNavigation	GoStoreButton;
		public TMP_Text					GoStoreButtonLabel;
		

		/// <summary>
		/// Holds the instantiated prefab copies. Clear is what destroys them.
		/// </summary>
		private List<GameObject>		m_createdItems = new List<GameObject>();


		//--------------------------------------------

		/// <inheritdoc />
		protected override void		DoTranslateImpl()
		{
			base.DoTranslateImpl();

			if (null != this.Configuration)
			{
				B14_NotEnoughCurrencyWindowConfiguration		l_theCfg = (B14_NotEnoughCurrencyWindowConfiguration) this.Configuration;
				// Other PriceType values leave both labels unchanged.
				switch(l_theCfg.CurrencyType)
				{
				case PriceType.SOFT_CURRENCY:
					this.TitleLabel.text			= this.m_translationMgr.GetString("STR_NOT_ENOUGH_SC");
					this.GoStoreButtonLabel.text	= this.m_translationMgr.GetString("STR_GOTO_SC_STORE_BUTTON");
					break;
				case PriceType.HARD_CURRENCY:
					this.TitleLabel.text			= this.m_translationMgr.GetString("STR_NOT_ENOUGH_HC");
					this.GoStoreButtonLabel.text	= this.m_translationMgr.GetString("STR_GOTO_HC_STORE_BUTTON");
					break;
				}	
			}
		}

		/// <inheritdoc />
		protected override void DynamicConfigure()
		{
			base.DynamicConfigure();
			
			// First : Clear!
			this.Clear();
			// The tweaks addon must be registered and a configuration must be set; otherwise these
			// lines throw.
			ECDS2017TweaksData l_tweaks	= (ECDS2017TweaksData) ((TweaksBackendAddon) GameApp.Instance.GetAddon<IBackendAddon>(TweaksBackendAddon.ADDON_TOKEN)).Data;
			B14_NotEnoughCurrencyWindowConfiguration	l_cfg = (B14_NotEnoughCurrencyWindowConfiguration) this.Configuration;
			switch (l_cfg.CurrencyType)
			{
			case PriceType.SOFT_CURRENCY:
				// Each path sets the store button configuration, so the shop opens on the tab of
				// the missing currency even after a hard-currency showing replaced it.
				this.GoStoreButton.WindowConfiguration = ScriptableObject.CreateInstance<CurrencyPopupWindowConfiguration>();

				RecommendedSoftCurrencyPack	l_packsSC	= l_tweaks.GetRecommendedSoftCurrencyPack(l_cfg.RequiredAmount);
				this.CreateSoftItem(l_packsSC.Pack1);
				this.CreateSoftItem(l_packsSC.Pack2);
				break;
			case PriceType.HARD_CURRENCY:
				// The hard-currency path opens the shop on the gold tab.
				CurrencyPopupWindowConfiguration l_configuration = ScriptableObject.CreateInstance<CurrencyPopupWindowConfiguration>();
				l_configuration.ShowHard = true;
				this.GoStoreButton.WindowConfiguration = l_configuration;

				RecommendedHardCurrencyPack	l_packsHC	= l_tweaks.GetRecommendedHardCurrencyPack(l_cfg.RequiredAmount);
				this.CreateHardItem(l_packsHC.Pack1);
				this.CreateHardItem(l_packsHC.Pack2);
				break;
			}
			
			// Run again after configuring so the labels match the currency type chosen here.
			this.DoTranslateImpl();
		}

		/// <inheritdoc />
		protected override void OnHide()
		{
			base.OnHide();
			
			this.Clear();
		}





		private void Clear()
		{
			foreach (var l_item in this.m_createdItems)
			{
				// Unity's Destroy takes effect at the end of the frame, but the list is emptied
				// immediately.
				Destroy(l_item);
			}
			
			this.m_createdItems.Clear();
		}
		
		private void CreateSoftItem(PackSoftCurrencyType _packId)
		{
			// INVALID marks an empty recommendation slot, so fewer than two items can appear.
			if (_packId != PackSoftCurrencyType.INVALID)
			{
				// FirstOrDefault yields null when no product has this pack id, and CreateItem
				// skips null.
				var l_item				= this.Catalog.Products.OfType<TweakableSoftCurrencyWithHardCurrencyInAppPurchaseItem>().FirstOrDefault(_i => _i.PackId == _packId);
				this.CreateItem(l_item);
			}
		}
		
		private void CreateHardItem(PackHardCurrencyType _packId)
		{
			if (_packId != PackHardCurrencyType.INVALID)
			{
				var l_item			= this.Catalog.Products.OfType<TweakableHardCurrencyInAppPurchaseItem>().FirstOrDefault(_i => _i.PackId == _packId);
				this.CreateItem(l_item);
			}
		}
		
		private void CreateItem(InAppPurchaseItem _item)
		{
			if (null != _item)
			{
				// Products without a UI prefab add nothing.
				if (_item.PrefabUI != null)
				{
					var l_go	= Instantiate(_item.PrefabUI, this.ParentGO);
                    this.m_createdItems.Add(l_go);
				}
			}
		}
	}
}
