/*
 * Rate-us popup that adds nothing to the base popup; its translation step only calls the base.
 */
using GameLibrary.Core.UI.Windows.ViewController;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	//--------------------------------------------

	public class B13_RateUsWindowViewController : PopupWindowViewController
	{
		//--------------------------------------------

		protected override void		DoTranslateImpl()
		{
			base.DoTranslateImpl();
		}
	}
}
