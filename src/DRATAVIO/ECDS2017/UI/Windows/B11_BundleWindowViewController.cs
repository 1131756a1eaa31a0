/*
 * Starter pack bundle popup. It fills its labels from the StarterPackInAppPurchaseItem on the buy
 * button and counts down the time left on the limited-time Product. OnPreShow loads the user's
 * purchase data, starts a timer coroutine that runs once per second, and subscribes to the
 * purchase config's product-expired event. OnHide unsubscribes and stops the timer. When the event
 * names this Product while this window is the current popup, the window navigates back. Showing
 * also sends a bundle analytics event.
 */
using GameLibrary.Core.App;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.Utils;
using GameLibrary.Gameplay.Tweaks.Addons;
using GameLibrary.Revenue.IAP.Addons;
using GameLibrary.Revenue.IAP.Addons.Config;
using GameLibrary.Revenue.IAP.Addons.Data;
using GameLibrary.Revenue.IAP.SaveGame.Data;
using GameLibrary.Revenue.IAP.UI.Windows.Components;
using GameLibrary.Core.UI.Windows.ViewController;
using GameLibrary.OnLine.Time.Utils;
using DRATAVIO.ECDS2017.Analytics.Data;
using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.Gameplay.Revenue;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.Store;
using TMPro;
using UnityEngine.UI;
using System.Collections;
using UnityEngine;
using System;
using GameLibrary.Core.UI.Addons;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	// -------------------------------------------

	public class B11_BundleWindowViewController : PopupWindowViewController
	{
		public TMP_Text		DiscountLabel;
		public TMP_Text		StarterPackHeaderLabel;
		public TMP_Text		StarterPackHeaderShadowLabel;
		public TMP_Text		TimerLabel;
		public TMP_Text		HardCurrencyLabel;

		public TMP_Text		CarBlueprintHeaderLabel;
		public TMP_Text		CarNameLabel;
		public Image		CarImage;
		public TMP_Text		BlueprintCountLabel;
		public TMP_Text		SoftCurrencyLabel;
		public TMP_Text		RealValueLabel;

		public BuyProductButton	BuyButton;
		public AvailableCars	AvailableCars;
		public AvailableCarClasses	AvailableCarClasses;
		public Image			CarClassIcon;

		/// <summary>
		/// Drives the countdown and is matched against expiry events. It is separate from
		/// BuyButton.Product, which supplies the labels.
		/// </summary>
		public TimeLimitedInAppPurchaseItem Product;

		private RevenueInAppBackendAddonConfig		m_theCfg;
		private RevenueInAppAddonUserData			m_theData;
		/// <summary>
		/// Offer end minus the current UTC time. It becomes zero or negative once the offer has
		/// passed.
		/// </summary>
		private TimeSpan		m_time2Display;

		private bool			CanBeClaim	{ get { return this.m_time2Display.TotalSeconds > 0.0; } }


		// ---------------------------------------

		/// <inheritdoc />
		protected override void DoTranslateImpl()
		{
			base.DoTranslateImpl();

			// The direct cast throws if the buy button holds any other product type.
			StarterPackInAppPurchaseItem	t_offer	= (StarterPackInAppPurchaseItem) this.BuyButton.Product;
			this.DiscountLabel.text					= this.m_translationMgr.GetString("STR_DISCOUNT", t_offer.Discount);
			this.StarterPackHeaderLabel.text		= StarterPackHeaderShadowLabel.text = this.m_translationMgr.GetString("STR_BUNDLE_1");
			this.HardCurrencyLabel.text				= t_offer.HardCurrencyAmount.ToString();
			this.CarBlueprintHeaderLabel.text		= this.m_translationMgr.GetString("STR_CAR_BLUEPRINTS");
			this.CarNameLabel.text					= CarInfo.GetDisplayName(t_offer.Car4Blueprint);
			this.CarImage.sprite					= this.AvailableCars.GetSprite4CarType(t_offer.Car4Blueprint);
			this.BlueprintCountLabel.text			= t_offer.BlueprintQuantity.ToString();
			this.SoftCurrencyLabel.text				= t_offer.SoftCurrencyAmount.ToString();
			// Undoes the discount to show the undiscounted price. Example: price 5 at a
			// discount of 50 gives 5*100/50 = 10.00. A discount of 100 would divide by zero.
			this.RealValueLabel.text				= this.m_translationMgr.GetString("STR_BUNDLE_REAL_VALUE", string.Format("{0:f2}", (t_offer.Price*100f/(100f-t_offer.Discount))));

			// Without the tweaks addon, the car class icon keeps whatever sprite it already had.
			TweaksBackendAddon t_tweaksAddon		= GameApp.Instance.GetAddon<IBackendAddon>(TweaksBackendAddon.ADDON_TOKEN) as TweaksBackendAddon;
			if (null != t_tweaksAddon)
			{
				ECDS2017TweaksData t_tweaks			= (ECDS2017TweaksData) t_tweaksAddon.Data;

				this.CarClassIcon.sprite			= this.AvailableCarClasses.GetSprite4CarClassType(t_tweaks.GetCarClassFromCarId(t_offer.Car4Blueprint));
			}
		}

		// ---------------------------------------

		/// <inheritdoc />
		protected override void OnPreShow(bool _forward)
		{
			base.OnPreShow(_forward);

			// Pending Time Computation
			GameApp theApp				= GameApp.Instance;
			// GetCurrentUser is used without a null check, so a current user must exist before
			// this popup is shown.
			this.m_theData				= theApp.UserMgr.GetCurrentUser.GetAddonData(RevenueInAppBackendAddon.ADDON_TOKEN) as RevenueInAppAddonUserData;
			// Computed before the coroutine starts so that its first CanBeClaim check sees a
			// current value. An offer that has already expired never runs the loop and leaves
			// TimerLabel unchanged.
			this.ComputePendingTime();

			// Started by name so that StopCoroutine with the same string in OnHide can stop it.
			this.StartCoroutine("UpdateTimer");
			RevenueInAppBackendAddon	l_addon	= (RevenueInAppBackendAddon) theApp.GetAddon<IBackendAddon>(RevenueInAppBackendAddon.ADDON_TOKEN);
			this.m_theCfg				= (RevenueInAppBackendAddonConfig) l_addon.AddonConfig;
			// A listener is added on each show and removed in OnHide, so subscriptions do not pile
			// up across showings.
			this.m_theCfg.OnTimeLimitedProductExpiredEvent.AddListener(this.OnTimeLimitedProductExpiredEventHandler);
		}

		/// <inheritdoc />
		protected override void OnShow()
		{
			base.OnShow();
			
			// The flag reports whether a configuration was given. A configuration of another type
			// makes the cast throw.
			new ShowBundleAnalyticsAction(this.Product.ProductName, this.Configuration != null, this.Configuration != null ? ((B11_BundleWindowViewConfiguration) this.Configuration).AccessPoint : "unknown").Send();
		}

		/// <inheritdoc />
		protected override void OnHide()
		{
			base.OnHide();
			
			if (null != this.m_theCfg)
			{
				this.m_theCfg.OnTimeLimitedProductExpiredEvent.RemoveListener(this.OnTimeLimitedProductExpiredEventHandler);
				// Clearing the reference makes a second OnHide skip the removal.
				this.m_theCfg				= null;
			}
			
			this.StopCoroutine("UpdateTimer");
		}





		private IEnumerator UpdateTimer()
		{
			WaitForSeconds l_oneSecond		= new WaitForSeconds(1f);
			// CanBeClaim reads the value computed before the wait, so the loop makes one extra
			// pass. For example, 0.5 s left is shown, a second later -0.5 s is computed and shown,
			// and the next check ends the coroutine.
			while (this.CanBeClaim)
			{
				this.ComputePendingTime();
				this.TimerLabel.text	= TimeUtils.GetDisplayTime(this.m_time2Display);
				yield return l_oneSecond;
			}
		}

		private void ComputePendingTime()
		{
			// m_theData must be set; the as cast in OnPreShow can leave it null.
			this.m_time2Display			= this.m_theData.GetLimitedTimeOffer(this.Product) - DateTime.UtcNow;
		}



		private void OnTimeLimitedProductExpiredEventHandler(TimeLimitedInAppPurchaseItem _product)
		{
			// Products are compared by reference, so only this exact item closes the popup.
			if (this.Product == _product)
			{
				UIBackendAddon t_UIAddon		= (UIBackendAddon) GameApp.Instance.GetAddon<IBackendAddon>(UIBackendAddon.ADDON_TOKEN);
				var t_windowMgr					= t_UIAddon.WindowManager;
				// The window goes back only while this popup is on top. An expiry while another
				// popup covers it is ignored.
				if (t_windowMgr.CurrentPopup == this.Window)
				{
					t_windowMgr.Back(false, GameLibrary.Core.UI.Windows.Controller.NavigationActionPriority.ExecuteIfReady);	
				}
			}
		}
	}
}
