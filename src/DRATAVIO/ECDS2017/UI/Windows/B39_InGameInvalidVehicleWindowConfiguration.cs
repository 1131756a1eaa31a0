/*
 * Asset for the invalid-vehicle popup. Its ClosePopup raises an event, which lets other code close
 * the shown popup without holding a reference to its window.
 */
using System;
using GameLibrary.Core.UI.Windows.ViewController;
using UnityEngine;
using UnityEngine.Events;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	[CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/UI/Window Configuration/Invalid Vehicle Popup")]
	public class B39_InGameInvalidVehicleWindowConfiguration : WindowConfiguration
	{
		[Serializable]
		public class ClosePoupEvent : UnityEvent
		{
		}

		[HideInInspector]
		public ClosePoupEvent			OnClosePoupEvent = new ClosePoupEvent();

		public void ClosePopup()
		{
			OnClosePoupEvent.Invoke();
		}
	}
}
