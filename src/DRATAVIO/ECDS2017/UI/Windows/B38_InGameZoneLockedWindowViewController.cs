/*
 * Builds the popup shown for a locked zone: the zone's name, logo and background color, plus one
 * widget per unlock requirement read from the tweaks data for that zone. OnPreShow subscribes to
 * the configuration's close event and creates the widgets; OnHide unsubscribes and destroys them.
 * m_toBeRemoved also serves as the "already built" flag, so a second show before a hide neither
 * subscribes again nor duplicates widgets.
 */
using System.Collections.Generic;
using GameLibrary.Core.UI.Windows.ViewController;
using UnityEngine.UI;
using TMPro;
using UnityEngine;
using GameLibrary.Core.UI.Windows.Controller;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Addons;
using GameLibrary.Core.Addons.Interfaces;
using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.CarUnlock.Implementation;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.ZoneUnlock;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.ZoneUnlock.Implementation;
using DRATAVIO.ECDS2017.UI.Utils;
using DRATAVIO.ECDS2017.UI.Windows.Components.B38_InGameZoneLocked;
using GameLibrary.Gameplay.Tweaks.Addons;
using UnityEngine.Serialization;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	public class B38_InGameZoneLockedWindowViewController : PopupWindowViewController
	{
		public TMP_Text						ZoneNameLabel;
		public Image						ZoneBackgroundImage;
		[FormerlySerializedAs("ZoneImage")]
		public Image						ZoneLogoImage;
		
		public GameObject					RequisitePrefab;
		public Transform					RequisitesParent;

		private	SpawnLocation					m_location;
		/// <summary>
		/// Null while the popup is hidden; otherwise holds each instantiated requirement widget so
		/// OnHide can destroy them.
		/// </summary>
		private List<GameObject>				m_toBeRemoved;

		protected override void DoTranslateImpl()
		{
			base.DoTranslateImpl();
			if (Configuration != null)
			{
				// Direct cast, so a configuration of another type throws here.
				var cfg = (B38_InGameZoneLockedWindowConfiguration)Configuration;
				ZoneNameLabel.text = m_translationMgr.GetString(cfg.Location.LocationTranslationID);
			}
		}

		protected override void OnPreShow( bool _forward )
		{
			base.OnPreShow(_forward);
			var cfg = this.Configuration as B38_InGameZoneLockedWindowConfiguration;
			if ((cfg != null) && m_toBeRemoved == null)
			{
				this.m_location = cfg.Location;
				cfg.OnClosePoupEvent.AddListener(OnClosePopupEventHandler);
				ZoneBackgroundImage.color = m_location.LogoBackgroundColor;
				ZoneLogoImage.sprite = m_location.LogoSprite;
				
				if (m_translationMgr != null)
				{
					// Translates again now that m_location and the configuration are set, if the
					// translation manager is already available.
					this.DoTranslateImpl();
				}
				var app = GameApp.Instance;
				var backend = app.GetAddon<IBackendAddon>(TweaksBackendAddon.ADDON_TOKEN) as TweaksBackendAddon;
				
				var tweaks = backend.Data as ECDS2017TweaksData;
			
				var req = tweaks.GetZoneUnlockRequirement(this.m_location.ZoneId);
				
				// Sized to the requirement count; for example, two requirements instantiate two
				// prefabs under RequisitesParent.
				m_toBeRemoved = new List<GameObject>(req.Requirements.Count);
				foreach (Requirement zoneReq in req.Requirements)
				{
					GameObject go = GameObject.Instantiate(RequisitePrefab, RequisitesParent);
					m_toBeRemoved.Add(go);
					InGameUnlockRequirement widget = go.GetComponent<InGameUnlockRequirement>();
					widget.SetUnlockRequisite(zoneReq);
				}
			}
		}

		protected override void OnHide()
		{
			var cfg = this.Configuration as B38_InGameZoneLockedWindowConfiguration;
			if (cfg != null) 
			{
				// Stops the shared asset's close event from reaching this controller once the
				// popup is gone.
				cfg.OnClosePoupEvent.RemoveListener(OnClosePopupEventHandler);
			}
			
			if (m_toBeRemoved != null)
			{
				foreach (GameObject go in m_toBeRemoved)
				{
					GameObject.Destroy(go);
				}
				
				m_toBeRemoved.Clear();
				// Resetting to null lets the next OnPreShow rebuild the widgets and subscribe
				// again.
				m_toBeRemoved = null;
			}

			base.OnHide();
		}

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
