/*
 * Window configuration for the bundle popup, holding the access point reported in its show
 * analytics event.
 */
using UnityEngine;
using GameLibrary.Revenue.IAP.Addons.Data;
using GameLibrary.Core.UI.Windows.ViewController;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	[CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/UI/Window Configuration/B11_Bundle")]
	public class B11_BundleWindowViewConfiguration : WindowConfiguration
	{
		public string AccessPoint = "unknown";
	}
}
