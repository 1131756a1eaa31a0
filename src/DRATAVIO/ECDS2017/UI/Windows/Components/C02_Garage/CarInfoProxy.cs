using DRATAVIO.ECDS2017.Gameplay.Common;
using GameLibrary.Core.UI.Windows.Utils;
using TMPro;

namespace DRATAVIO.ECDS2017.UI.Windows.Components.C02_Garage
{
    /// <summary>
    /// One car of the garage list; the garage shows the selected one's details.
    /// </summary>
    public class CarInfoProxy : ProxyListItem<CarInfo>
    {
        /// <summary>
        /// The car's discount, as sent with a purchase; no car is discounted.
        /// </summary>
        public TMP_Text DiscountLabel;

        protected override void SetDataImpl()
        {
        }
    }
}
