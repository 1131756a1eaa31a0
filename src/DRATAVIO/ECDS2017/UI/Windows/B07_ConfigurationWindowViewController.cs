/*
 * Settings popup that copies the app config (units, cloud save, notifications, three audio
 * volumes) and the UI locale into its widgets on show. Widget handlers write changes straight back
 * into those config objects. OnPreShow must run before any handler, because it sets m_appCfg and
 * m_uiCfg. The audio handlers also push each value to ManagerAudio at once. Hiding requests an app
 * data save and hides the banner ads that showing displayed.
 */
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Windows.ViewController;
using DRATAVIO.ECDS2017.Config;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	using GameLibrary.Core.UI.Addons;
	using GameLibrary.Core.UI.Addons.Config;
	using GameLibrary.Revenue.Ads.Addons.Interfaces;
	using GameLibrary.Revenue.Ads.Heyzap.Addons;
	using System;
	using System.Linq;
	using TMPro;
	using UnityEngine;
	using UnityEngine.UI;
	using ECDS2017.Audio.ManagerAudio;

	public class B07_ConfigurationWindowViewController : PopupWindowViewController
	{
		/// <summary>
		/// Pairs a selectable language with the sprite shown for it. The order of Languages is the
		/// cycling order used by ChangeLocaleHandler.
		/// </summary>
		[Serializable]
		public class LanguageDef
		{
			public SystemLanguage	Language;
			public Sprite			Sprite;
		}

		public TMP_Text PopupTitleLabel;
		
		[Header("Units")]
		public TMP_Text UnitsTitleLabel;
		public TMP_Text UnitsValueLabel;

		[Header("Languages")]
		public TMP_Text		LanguageLabel;
		public Image		LanguageImage;
		public LanguageDef[] Languages;

		[Header("Cloud")]
		public TMP_Text		SaveOnCloudLabel;
		public Slider		SaveOnCloudSlider;

		[Header("Notifications")]
		public TMP_Text		EnableNotificationsLabel;
		public Slider		EnableNotificationsSlider;

		[Header("Audio")]
		public TMP_Text		AudioTitleLabel;
		public TMP_Text		FxVolumeLabel;
		public Slider		FxVolumeSlider;
		public TMP_Text		MusicVolumeLabel;
		public Slider		MusicVolumeSlider;
		public TMP_Text		EngineVolumeLabel;
		public Slider		EngineVolumeSlider;

		[Header("Rate Us!")]
		public TMP_Text		RateUsButtonLabel;

		private ECDS2017AppConfig m_appCfg;
		private UIAddonData m_uiCfg;
		/// <summary>
		/// Refers to an entry of Languages. ChangeLocaleHandler finds its index by reference
		/// equality.
		/// </summary>
		private LanguageDef m_currentLocale;

		protected override void DoTranslateImpl()
		{
			base.DoTranslateImpl();

			this.PopupTitleLabel.text		= this.m_translationMgr.GetString("STR_SETTINGS_TITLE");

			this.UnitsTitleLabel.text		= this.m_translationMgr.GetString("STR_UNITS");
			// Called here because the units text is translated. It does nothing until OnPreShow
			// has set m_appCfg.
			this.UpdateUnitsUI();

			this.LanguageLabel.text			= this.m_translationMgr.GetString("STR_LANGUAGE");

			this.SaveOnCloudLabel.text		= this.m_translationMgr.GetString("STR_CLOUD");

			this.EnableNotificationsLabel.text= this.m_translationMgr.GetString("STR_NOTIFICATIONS");

			this.AudioTitleLabel.text		= this.m_translationMgr.GetString("STR_AUDIO");

			this.FxVolumeLabel.text			= this.m_translationMgr.GetString("STR_FX");
			this.MusicVolumeLabel.text		= this.m_translationMgr.GetString("STR_MUSIC");
			this.EngineVolumeLabel.text		= this.m_translationMgr.GetString("STR_ENGINE");

			this.RateUsButtonLabel.text		= this.m_translationMgr.GetString("STR_RATE_US");
		}

		

		protected override void OnPreShow(bool _forward)
		{
			base.OnPreShow(_forward);

			// App Config Configuration!
			GameApp theApp					= GameApp.Instance;
			this.m_appCfg					= theApp.AppData as ECDS2017AppConfig;
			this.UpdateUnitsUI();

			// UI Config Configuration!
			this.m_uiCfg					= (theApp.AppData.GetAddonData(UIBackendAddon.ADDON_TOKEN)) as UIAddonData;
			// First throws InvalidOperationException when no entry matches the configured locale,
			// so Languages must hold every locale the config can contain.
			this.m_currentLocale			= this.Languages.First(_l => _l.Language == this.m_uiCfg.Locale);
			this.UpdateLocaleUI();

			// Sliders
			this.SaveOnCloudSlider.value	= (this.m_appCfg.SaveOnCloud ? 1f : 0f);
			this.EnableNotificationsSlider.value = (this.m_appCfg.EnabledNotifications ? 1f : 0f);
			this.FxVolumeSlider.value		= this.m_appCfg.FxVolume;
			this.MusicVolumeSlider.value	= this.m_appCfg.MusicVolume;
			this.EngineVolumeSlider.value	= this.m_appCfg.CarFxVolume;

			if (GameApp.IsInstanceValid)
			{
				// A null addon passes the cast and is skipped. An addon of another type under this
				// token makes the cast throw.
				var t_heyzap				= (HeyzapRevenueAdsAddon) theApp.GetAddon<IRevenueAdsAddon>(HeyzapBackendAddon.ADDON_TOKEN);
				if (null != t_heyzap)
				{
					t_heyzap.ShowBottomBannerAd();
					t_heyzap.ShowInterstitialAd();
				}
			}
		}

		protected override void OnHide()
		{
			if (GameApp.IsInstanceValid)
			{
				// One save on hide persists every setting changed while the popup was open.
				GameApp.Instance.RequestSaveAppData();

				// Hide banner ad!
				foreach(IRevenueAdsAddon l_revenueAddon in GameApp.Instance.GetAddons<IRevenueAdsAddon>())
				{
					l_revenueAddon.HideAndRefreshBannerAd();
				}
			}

			base.OnHide();
		}





		public void ToggleSaveOnCloudHandler(float _value)
		{
			// Only exactly 1 stores true. Any other value, including a position partway along the
			// slider, stores false.
			this.m_appCfg.SaveOnCloud	= _value == 1f;
		}

		public void ToggleEnableNotificationsHandler(float _value)
		{
			this.m_appCfg.EnabledNotifications = _value == 1f;
		}

		public void ToggleFxVolumeHandler(float _value)
		{
			this.m_appCfg.FxVolume		= _value;
			ManagerAudio.Instance.SetFxVolume(_value);
		}

		public void ToggleMusicVolumeHandler(float _value)
		{
			this.m_appCfg.MusicVolume	= _value;
			ManagerAudio.Instance.SetMusicVolume(_value);
		}

		public void ToggleEngineVolumeHandler(float _value)
		{
			this.m_appCfg.CarFxVolume	= _value;
			ManagerAudio.Instance.SetCarFxVolume(_value);
		}

		public void ChangeSpeedDisplayHandler()
		{
			// Cycles to the next unit in the order Enum.GetValues returns. With two units, the
			// last one gives index 2, which wraps to 0. A value not in the array gives -1 + 1 = 0.
			ECDS2017AppConfig.DisplayUnits[] t_items = (ECDS2017AppConfig.DisplayUnits[]) System.Enum.GetValues(typeof(ECDS2017AppConfig.DisplayUnits));
			int t_idx = Array.FindIndex(t_items, _i => _i == this.m_appCfg.Units) + 1;
			if (t_idx >= t_items.Length)
			{
				t_idx = 0;
			}

			this.m_appCfg.Units	= t_items[t_idx];
			this.UpdateUnitsUI();
		}

		public void ChangeLocaleHandler()
		{
			// The same wrap-around applies. With three languages, index 2 becomes 3 and wraps to
			// 0.
			int t_idx			= Array.FindIndex(this.Languages, _i => _i == this.m_currentLocale) + 1;
			if (t_idx >= this.Languages.Length)
			{
				t_idx = 0;
			}

			this.m_currentLocale = this.Languages[t_idx];
			this.UpdateLocaleUI();

			// The locale is stored in the UI config before it is loaded, so the config matches
			// what is displayed.
			this.m_uiCfg.Locale = this.m_currentLocale.Language;
			// Trigger changes
			this.m_translationMgr.LoadLocale(this.m_uiCfg.Locale);
		}

		private void UpdateLocaleUI()
		{
			this.LanguageImage.sprite = this.m_currentLocale.Sprite;
		}

		private void UpdateUnitsUI()
		{
			// DoTranslateImpl can reach this before OnPreShow sets m_appCfg, so missing objects
			// make it a no-op.
			if (null != this.m_appCfg && null != this.m_translationMgr)
			{
				// Every unit other than MpH shows the km/h string.
				if (this.m_appCfg.Units == ECDS2017AppConfig.DisplayUnits.MpH)
				{
					this.UnitsValueLabel.text = this.m_translationMgr.GetString("STR_M_H");
				}
				else
				{
					this.UnitsValueLabel.text = this.m_translationMgr.GetString("STR_KM_H");
				}
			}
		}
	}
}
