using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using System;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Localization;
using GameLibrary.Core.Utils;
using GameLibrary.Gameplay.Rewards.Addons;
using GameLibrary.Gameplay.Rewards.Addons.Config;
using GameLibrary.Gameplay.Rewards.Addons.Data;
using GameLibrary.Gameplay.Rewards.UI.Windows.Components;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.AppSettings;
using GameLibrary.Gameplay.Rewards.Addons.Data.Implementation;
using GameLibrary.OnLine.Time;
using GameLibrary.OnLine.Time.Addons;
using UnityEngine.EventSystems;
using DRATAVIO.ECDS2017.Gameplay.Rewards;
using DRATAVIO.ECDS2017.SaveGame.Data;
using DRATAVIO.ECDS2017.UI.Components;
using GameLibrary.Core.UI;
using GameLibrary.Revenue.Ads;
using GameLibrary.Revenue.Ads.Addons;
using GameLibrary.Core.UI.Windows.Controller;
using GameLibrary.Core.UI.Windows.Database;
using Random = UnityEngine.Random;

namespace DRATAVIO.ECDS2017.UI.Windows.Components.B01_Rewards
{
	/// <summary>
	/// Proxy class to manage the unlocker UI.
	/// </summary>
	public class ECDS2017RewardUnlockerProxy : RewardUnlockerProxy
	{
		#region Inspector exposed variables

		/// <summary>
		/// Game object shown when the user has not started to claim a reward.
		/// </summary>
		public GameObject EmptyParent;

		/// <summary>
		/// Game object shown when the user has started to claim a reward.
		/// </summary>
		public GameObject HaveParent;

		/// <summary>
		/// Game object enabled when the reward is ready to be claimed.
		/// </summary>
		public GameObject ShowIsReady;

		/// <summary>
		/// Label shown when there is no reward in the slot.
		/// </summary>
		public TMP_Text EmptyLabel;

		/// <summary>
		/// Label to show if the reward is ready to unlock.
		/// </summary>
		public TMP_Text ReadyLabel;

		/// <summary>
		/// Label to show the button to claim the reward.
		/// </summary>
		public TMP_Text ClaimReadyButtonLabel;

		/// <summary>
		/// Label to show the button to spend hard currency to get the reward.
		/// </summary>
		public TMP_Text PayHardCurrencyButtonLabel;

		/// <summary>
		/// Label to show the button to skip reward time by using video ads.
		/// </summary>
		public TMP_Text VideoSkipButtonLabel;

		/// <summary>
		/// Label to show the button to enable the x2 reward flag by video ads.
		/// </summary>
		public TMP_Text VideoX2ButtonLabel;

		/// <summary>
		/// Game object reference to the mistery box.
		/// </summary>
		public MisteryBoxVisual MisteryBox;
		#endregion

		#region Public variables

		/// <summary>
		/// Reference to the reward opener proxy.
		/// </summary>
		[HideInInspector]
		public BoxOpenerProxy RewardOpenerProxy = null;
		#endregion

		#region Private variables

		/// <summary>
		/// Both references are looked up again on every enable and cleared on disable, so they are
		/// only valid while the proxy is active.
		/// </summary>
		ECDS2017RewardSpawner m_spawnMgr;
		private ECDS2017TweaksData m_tweaksData;
		#endregion

		#region Private methods

		/// <summary>
		/// Translate all elements in this proxy.
		/// </summary>
		protected override void DoTranslateImpl()
		{
			base.DoTranslateImpl();

			EmptyLabel.text = m_translationMgr.GetString("STR_FREE_ROAM_EMPTY_DESCRIPTION");
			ClaimReadyButtonLabel.text = m_translationMgr.GetString("STR_FREE_ROAM_CLAIM_REWARDS");
			PayHardCurrencyButtonLabel.text = m_translationMgr.GetString("STR_FREE_ROAM_OPEN_NOW");
			VideoX2ButtonLabel.text = m_translationMgr.GetString("STR_FREE_ROAM_CLAIM");
			ReadyLabel.text = m_translationMgr.GetString("STR_FREE_ROAM_READY");
		}

		/// <summary>
		/// Actions to perform when the proxy is enabled.
		/// </summary>
		protected override void OnEnable()
		{
			base.OnEnable();

			// Get my data
			if (GameApp.IsInstanceValid)
			{
				// The cast yields null when the addon is missing or of another type, so both
				// lookups below guard against null instead of failing.
				var l_addon = Singleton<GameApp>.Instance.GetAddon<IBackendAddon>(RewardBackendAddon.ADDON_TOKEN) as RewardBackendAddon;
				if (l_addon != null)
				{
					// The cast to ECDS2017RewardSpawner yields null for any other spawner type,
					// which only disables the mystery box sprite update in UpdateUIState.
					m_spawnMgr = (l_addon.AddonConfig as RewardBackendAddonConfig).SpawnManager as ECDS2017RewardSpawner;
				}

				var l_tweaksAddons = Singleton<GameApp>.Instance.GetAddon<IBackendAddon>(GameLibrary.Gameplay.Tweaks.Addons.TweaksBackendAddon.ADDON_TOKEN) as GameLibrary.Gameplay.Tweaks.Addons.TweaksBackendAddon;
				if (l_tweaksAddons != null)
				{
					m_tweaksData = l_tweaksAddons.Data as ECDS2017TweaksData;
					// The UI is refreshed only when the tweaks addon exists, because the skip-time
					// label needs tweaks data to compute its seconds.
					UpdateUIState();
				}
			}
		}

		/// <summary>
		/// Actions to perform when the proxy is disable.
		/// </summary>
		protected override void OnDisable()
		{
			// Dropping these references on disable ensures a re-enable fetches fresh addon data
			// instead of reusing stale instances.
			m_tweaksData = null;
			m_spawnMgr = null;
			base.OnDisable();
		}

		/// <summary>
		/// Actions to perform when the user clicks in free claim reward button.
		/// </summary>
		public override void FreeClaimClick()
		{
			if (RewardOpenerProxy != null)
			{
				// The handler removes itself when it runs, so each click adds exactly one
				// listener; clicking twice before the event fires would add it twice.
				RewardOpenerProxy.OnContinueEvent.AddListener(OnContinueEventHandler);
				RewardOpenerProxy.SetUnlocker(Item, false);
			}
			else
			{
				base.FreeClaimClick();
			}
		}

		/// <summary>
		/// Callback to use when the animation to open the reward is finished.
		/// </summary>
		private void OnContinueEventHandler()
		{
			if (RewardOpenerProxy != null)
			{
				RewardOpenerProxy.OnContinueEvent.RemoveListener(OnContinueEventHandler);
			}
			// Clearing the slot's data after the open animation empties the slot, and refreshing
			// the owner lets it redraw with the reward gone.
			SetData(m_owner, null);
			m_owner.Refresh();
		}

		/// <summary>
		/// Update the UI state.
		/// </summary>
		protected override void UpdateUIState()
		{
			base.UpdateUIState();
			if (Item != null)
			{
				EmptyParent.SetActive(false);
				HaveParent.SetActive(true);
				// One ready flag drives three mutually exclusive pieces: the ready marker and
				// label show only when claimable, and the countdown only when not.
				var l_readyState = Item.CanBeClaim;
				ShowIsReady.SetActive(l_readyState);
				ReadyLabel.gameObject.SetActive(l_readyState);
				CountDownTimerLabel.gameObject.SetActive(!l_readyState);

				if (!l_readyState)
				{
					if (m_tweaksData != null && m_translationMgr != null)
					{
						// The pending time is truncated to whole seconds, so 90.9 seconds left is
						// passed as 90.
						var l_secondsForVideoAds = m_tweaksData.GetVideoAdsSkipSeconds((int) Item.RealPendingTime.TotalSeconds);
						if (l_secondsForVideoAds > 0)
						{
							var l_skipTimeSpan = new TimeSpan(0, 0, l_secondsForVideoAds);
							// A skip of at least one hour, whole days included, is shown in hours.
							if (l_skipTimeSpan.TotalHours >= 1)
							{
								// TotalHours is truncated, so 5400 seconds gives 1 hour and 30
								// leftover minutes appended below.
								VideoSkipButtonLabel.text = string.Format(m_translationMgr.GetPluralString("STR_FREE_ROAM_SKIP_HOUR", "STR_FREE_ROAM_SKIP_HOURS", (int) l_skipTimeSpan.TotalHours), (int) l_skipTimeSpan.TotalHours);
								if (l_skipTimeSpan.Minutes != 0)
								{
									VideoSkipButtonLabel.text += string.Format(m_translationMgr.GetString("STR_FREE_ROAM_SKIP_AND_MINUTES", l_skipTimeSpan.Minutes), l_skipTimeSpan.Minutes);
								}
							}
							else
							{
								VideoSkipButtonLabel.text = string.Format(m_translationMgr.GetString("STR_FREE_ROAM_SKIP_MINUTES", l_skipTimeSpan.Minutes), l_skipTimeSpan.Minutes);
							}
						}
						else
						{
							// The button is hidden when the tweak gives no skip seconds; nothing
							// here shows it again, so re-showing it depends on the base class.
							VideoSkipButton.gameObject.SetActive(false);
						}
					}
				}

				if (m_spawnMgr != null)
				{
					MisteryBox.SetSprites(m_spawnMgr.SelectSprite(Item.Reward));
					if (l_readyState)
					{
						// The small open animation plays only once the reward can be claimed,
						// hinting that it is ready.
						MisteryBox.StartSmallOpenAnimation();
					}
				}
			}
			else
			{
				EmptyParent.SetActive(true);
				HaveParent.SetActive(false);
			}
		}

		/// <summary>
		/// Refresh proxy if the language changes
		/// </summary>
		/// <param name="_translationMgr">New translation manager.</param>
		private void OnChangeTranslationEventHandler(TranslationManager _translationMgr)
		{
			m_translationMgr = _translationMgr;

			UpdateUIState();
		}

		#endregion
	}
}
