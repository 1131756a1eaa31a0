/*
 * News feed popup whose own behaviour is advertising. On show it asks every ads addon to show a
 * top banner, and on hide it asks each one to hide and refresh its banner.
 */
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Windows.ViewController;
using GameLibrary.Revenue.Ads.Addons.Interfaces;
using GameLibrary.Revenue.Ads.Heyzap.Addons;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	public class B10_NewsFeedWindowViewController : PopupWindowViewController
	{
		protected override void DoTranslateImpl()
		{
			base.DoTranslateImpl();
		}

		protected override void OnPreShow(bool _forward)
		{
			base.OnPreShow(_forward);

			if (GameApp.IsInstanceValid)
			{
				foreach(IRevenueAdsAddon l_revenueAddon in GameApp.Instance.GetAddons<IRevenueAdsAddon>())
				{
					l_revenueAddon.ShowTopBannerAd();
				}
			}
		}

		protected override void OnHide()
		{
			if (GameApp.IsInstanceValid)
			{
				// Hide banner ad!
				foreach(IRevenueAdsAddon l_revenueAddon in GameApp.Instance.GetAddons<IRevenueAdsAddon>())
				{
					l_revenueAddon.HideAndRefreshBannerAd();
				}
			}

			base.OnHide();
		}
	}
}
