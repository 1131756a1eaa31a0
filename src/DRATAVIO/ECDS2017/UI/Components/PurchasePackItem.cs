using GameLibrary.Revenue.IAP.UI.Windows.Components;
using TMPro;
using UnityEngine;

namespace DRATAVIO.ECDS2017.UI.Components
{
	/// <summary>
	/// The UI of a pack (the root of its product's PrefabUI): the quantity it gives and its buy
	/// button.
	/// </summary>
	public class PurchasePackItem : MonoBehaviour
	{
		public BuyProductButton	PurchaseButton;
		public TMP_Text			QuantityLabel;

		private void OnEnable()
		{
			this.QuantityLabel.text = this.PurchaseButton.Product.QuantityDisplay;
		}

		public void HidePurchaseButton()
		{
			this.PurchaseButton.gameObject.SetActive(false);
		}
	}
}
