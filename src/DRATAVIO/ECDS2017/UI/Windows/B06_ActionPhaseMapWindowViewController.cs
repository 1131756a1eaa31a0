/*
 * Map popup for the action phase that shows the icon, map and translated name of the zone saved in
 * the current user's slot. OnPreShow finds the zone, translates, pauses the game through the time
 * addon and shows bottom banner ads. OnHide hides and refreshes those banners, resumes the game
 * and clears the zone, so a translation between shows leaves the area label unchanged.
 */
using System.Linq;
using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Addons;
using GameLibrary.Core.UI.Windows.Controller;
using GameLibrary.Core.UI.Windows.Database;
using GameLibrary.Core.UI.Windows.ViewController;
using GameLibrary.Core.Utils;
using GameLibrary.OnLine.Time.Addons;
using GameLibrary.Revenue.Ads.Addons;
using GameLibrary.Revenue.Ads.Addons.Interfaces;
using TMPro;
using UnityEngine.UI;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	/// <summary>
	/// Controller designed to control "B06_ActionPhaseMapWindowView"
	/// </summary>
	public class B06_ActionPhaseMapWindowViewController : PopupWindowViewController
	{
	    /// <summary>
	    /// Configuration for every zone to play.
	    /// </summary>
	    public AvailableSpawnLocations  SpawnLocations;

		/// <summary>
		/// Area image
		/// </summary>
		public Image AreaIcon;

		/// <summary>
		/// Area label
		/// </summary>
		public TMP_Text AreaLabel;

		/// <summary>
		/// Area map
		/// </summary>
		public Image Map;

		/// <summary>
		/// Continue button label
		/// </summary>
		public TMP_Text ContinueButtonLabel;

        /// <summary>
        /// Time addon
        /// </summary>
        private TimeManagerBackendAddon m_timeAddon;

        /// <summary>
        /// Zone data the user is currently in.
        /// </summary>
	    private SpawnLocation m_zoneData;

        /// <inheritdoc />
        protected override void DoTranslateImpl()
		{
			base.DoTranslateImpl();

			ContinueButtonLabel.text = m_translationMgr.GetString("STR_CONTINUE");

		    if (m_zoneData != null)
		    {
		        // Construct the label
		        AreaLabel.text = m_translationMgr.GetString(m_zoneData.LocationTranslationID);
		    }

        }

		/// <inheritdoc />
		protected override void OnPreShow(bool _forward)
		{
			base.OnPreShow(_forward);

	        GameApp l_gameApp = GameApp.Instance;

	        ECDS2017Slot l_theSlot = l_gameApp.UserMgr.GetCurrentUser.GetCurrentSlot<ECDS2017Slot>();
	        // Picks the first spawn location whose ZoneId equals the slot's CurrenZone. The next
	        // lines read its sprites, so SpawnLocations must hold an entry for that zone.
	        m_zoneData = SpawnLocations.Locations.FirstOrDefault(_l => _l.ZoneId == l_theSlot.CurrenZone);

	        AreaIcon.sprite = m_zoneData.IconSprite;
	        Map.sprite = m_zoneData.MapSprite;

            // Translation runs again here because m_zoneData has only now been set, which fills
            // AreaLabel with the new zone's name.
            DoTranslateImpl();

            // Pause game  
            m_timeAddon = l_gameApp.GetAddon<IBackendAddon>(TimeManagerBackendAddon.ADDON_TOKEN) as TimeManagerBackendAddon;
			m_timeAddon.PauseGame();

			if (GameApp.IsInstanceValid)
			{
				// Every registered revenue ads addon is asked for a bottom banner, and only while
				// the GameApp instance is valid.
				foreach (var l_backendAddon in GameApp.Instance.GetAddons<IRevenueAdsAddon>())
				{
					l_backendAddon.ShowBottomBannerAd();
				}
			}
		}

		protected override void OnHide()
		{
			if (GameApp.IsInstanceValid)
			{
				foreach (var l_backendAddon in GameApp.Instance.GetAddons<IRevenueAdsAddon>())
				{
					l_backendAddon.HideAndRefreshBannerAd();
				}
			}

            // Resume game  
            m_timeAddon.ResumeGame();
		    // Cleared after resuming, so a later DoTranslateImpl skips the area label until the
		    // next OnPreShow.
		    m_zoneData = null;

            base.OnHide();
		}
	}
}
