using System;
using System.Collections;
using GameLibrary.OnLine.Time.Utils;
using GameLibrary.Revenue.IAP.Addons.Data;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DRATAVIO.ECDS2017.UI.Components
{
	/// <summary>
	/// The entry to a time-limited offer: once a second it computes the pending time, shows it,
	/// and lets the button be tapped while the offer can be claimed.
	/// </summary>
	public abstract class EntryPointOffer : MonoBehaviour
	{
		public TimeLimitedInAppPurchaseItem	Product;
		public Button						ClaimButton;
		public TMP_Text						TimerLabel;

		protected TimeSpan PendingTime { get; private set; }

		protected abstract bool CanBeClaim { get; }

		protected abstract TimeSpan ComputePendingTime();

		protected virtual void OnEnable()
		{
			this.StartCoroutine(this.UpdateTimer());
		}

		private IEnumerator UpdateTimer()
		{
			WaitForSeconds l_oneSecond = new WaitForSeconds(1f);
			for (;;)
			{
				this.PendingTime = this.ComputePendingTime();
				this.ClaimButton.interactable = this.CanBeClaim;
				this.TimerLabel.text = this.CanBeClaim ? TimeUtils.GetDisplayTime(this.PendingTime) : string.Empty;
				yield return l_oneSecond;
			}
		}
	}
}
