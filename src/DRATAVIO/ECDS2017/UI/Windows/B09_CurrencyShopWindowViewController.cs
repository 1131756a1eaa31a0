/*
 * Currency shop popup with two tabs, gold and coins, each backed by its own store parent object.
 * On show, a CurrencyPopupWindowConfiguration picks the starting tab through ShowHard, and the tab
 * buttons switch tabs afterwards. The active tab's button is made non-interactable, so only the
 * other tab can be clicked.
 */
using GameLibrary.Core.UI.Windows.ViewController;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	public class B09_CurrencyShopWindowViewController : PopupWindowViewController
	{
		public TMP_Text TitleLabel;
		public TMP_Text GoldSubTitleLabel;
		public TMP_Text SoftSubTitleLabel;

		public TMP_Text GoldVideoLabel;
		public TMP_Text GoldVideoButtonLabel;
		public TMP_Text SoftVideoLabel;
		public TMP_Text SoftVideoButtonLabel;

		[Header("StoreParents")]
		public GameObject	GoldParentGO;
		public GameObject	SoftParentGO;

		[Header("Tabs")]
		public Button		GoldCurrencyButton;
		public TMP_Text		GoldCurrencyButtonLabel;
		public Button		SoftCurrencyButton;
		public TMP_Text		SoftCurrencyButtonLabel;

		protected override void DoTranslateImpl()
		{
			base.DoTranslateImpl();

			this.TitleLabel.text = this.m_translationMgr.GetString("STR_STORE");
			this.GoldSubTitleLabel.text = this.m_translationMgr.GetString("STR_HC_STORE_NAME");
			this.SoftSubTitleLabel.text = this.m_translationMgr.GetString("STR_SC_STORE_NAME");

			this.GoldVideoLabel.text = this.m_translationMgr.GetString("STR_HC_REWARD_VIDEO");
			this.GoldVideoButtonLabel.text = this.m_translationMgr.GetString("STR_HC_REWARD_BUTTON_VIDEO");

			this.SoftVideoLabel.text = this.m_translationMgr.GetString("STR_SC_REWARD_VIDEO");
			this.SoftVideoButtonLabel.text = this.m_translationMgr.GetString("STR_SC_REWARD_BUTTON_VIDEO");

			this.GoldCurrencyButtonLabel.text = this.m_translationMgr.GetString("STR_GOLD");
			this.SoftCurrencyButtonLabel.text = this.m_translationMgr.GetString("STR_COINS");
		}

		
		protected override void OnPreShow(bool _forward)
		{
			base.OnPreShow(_forward);
			
			// Without a configuration no tab is chosen here, and the tab objects keep their
			// current state.
			if (null != this.Configuration)
			{
				// The as cast gives null for any other configuration type, and reading ShowHard
				// then throws. The configuration must therefore be of this type.
				CurrencyPopupWindowConfiguration t_cfg = this.Configuration as CurrencyPopupWindowConfiguration;
				this.UpdateUI(t_cfg.ShowHard);
			}
		}

		public void OnShowGoldClickEventHandler()
		{
			this.UpdateUI(true);
		}

		public void OnShowSoftClickEventHandler()
		{
			this.UpdateUI(false);
		}

		private void UpdateUI(bool _showGold)
		{
			// The flags are complementary, so exactly one parent is active. For example, true
			// shows gold and leaves only the coins button clickable.
			this.GoldCurrencyButton.interactable	= !_showGold;
			this.SoftCurrencyButton.interactable	= _showGold;
			this.GoldParentGO.SetActive(_showGold);
			this.SoftParentGO.SetActive(!_showGold);
		}
	}
}
