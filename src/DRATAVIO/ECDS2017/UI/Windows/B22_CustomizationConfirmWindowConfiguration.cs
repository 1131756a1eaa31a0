/*
 * Editor-created asset that gives the customization-confirm popup its three button callbacks,
 * whether the chosen color is owned, and the price text for the purchase button.
 */
using System;
using GameLibrary.Core.UI.Windows.ViewController;
using UnityEngine;
using UnityEngine.Events;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	[CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/UI/Window Configuration/Customization confirm")]
	public class B22_CustomizationConfirmWindowConfiguration : WindowConfiguration
	{
		[Serializable]
		public class ClickEvent : UnityEvent {};
		
		public ClickEvent   OnDiscardClickEvent = new ClickEvent ();
		public ClickEvent   OnPurchaseClickEvent = new ClickEvent ();
		public ClickEvent   OnApplyClickEvent = new ClickEvent ();
		
		public bool   ColorIsOwned;
		public string PaintPrice;
	}
}
