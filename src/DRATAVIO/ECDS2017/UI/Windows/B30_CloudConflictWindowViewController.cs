/*
 * Popup view controller that adds no text of its own to the base translation pass.
 */
using GameLibrary.Core.UI.Windows.ViewController;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	public class B30_CloudConflictWindowViewController : PopupWindowViewController
	{
		protected override void DoTranslateImpl()
		{
			base.DoTranslateImpl();
		}
	}
}
