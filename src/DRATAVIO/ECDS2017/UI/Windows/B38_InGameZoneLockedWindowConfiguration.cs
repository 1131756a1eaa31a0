/*
 * Asset that tells the zone-locked popup which spawn location is locked. Its ClosePopup raises an
 * event that the shown popup listens to, so any holder of the asset can close the popup.
 */
using System;
using DRATAVIO.ECDS2017.Gameplay.Common;
using GameLibrary.Core.UI.Windows.ViewController;
using UnityEngine;
using UnityEngine.Events;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	[CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/UI/Window Configuration/Zone Locked Popup")]
	public class B38_InGameZoneLockedWindowConfiguration : WindowConfiguration
	{
		[Serializable]
		public class ClosePoupEvent : UnityEvent
		{
		}

		public SpawnLocation			Location;
		[HideInInspector]
		public ClosePoupEvent			OnClosePoupEvent = new ClosePoupEvent();


		public void ClosePopup()
		{
			OnClosePoupEvent.Invoke();
		}
	}
}
