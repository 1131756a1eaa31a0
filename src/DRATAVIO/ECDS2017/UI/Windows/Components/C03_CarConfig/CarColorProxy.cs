/*
 * Draws one swatch in the colour list from its CarColor item and the current slot's car. It shows
 * a locked marker while the colour can still be bought, an active marker for the saved colour, and
 * a stock marker for the car's stock colour. The selection marker is cleared on each data set and
 * then follows OnSelect.
 */
using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.SaveGame.Data;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Windows.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DRATAVIO.ECDS2017.UI.Windows.Components.C03_CarConfig
{
    public class CarColorProxy : ProxyListItem<CarColor>
    {
        public AvailableCars AvailableCars = null;

        public Image CarColorImage = null;
        public RectTransform SelectedGizmo = null;
        public RectTransform LockedGizmo = null;
        public RectTransform ActiveGizmo = null;
        public RectTransform StockGizmo = null;
        public TMP_Text StockLabel = null;

        protected override void DoTranslateImpl()
        {
            base.DoTranslateImpl();

            StockLabel.text = m_translationMgr.GetString("STR_STOCK");
        }

        /// <summary>
        /// Reads the slot on every data set, so calling CarColorList.Refresh after a purchase or
        /// apply redraws the lock and active markers.
        /// </summary>
        protected override void SetDataImpl()
        {
            var gameApp = GameApp.Instance;

            CarColorImage.color = Item.Color;

            var theSlot = gameApp.UserMgr.GetCurrentUser.GetCurrentSlot<ECDS2017Slot>();
            var carData = theSlot.CurrentCarData;

            LockedGizmo.gameObject.SetActive(carData.CanPurchaseColor(Item.Id));
            ActiveGizmo.gameObject.SetActive(carData.SelectedCarColor == Item.Id);

            var carInfo = AvailableCars.GetCarInfo4CarType(carData.CarType);
            StockGizmo.gameObject.SetActive(carInfo.StockColor == Item.Id);

            SelectedGizmo.gameObject.SetActive(false);
        }

        public override void OnSelect(bool select)
        {
            base.OnSelect(select);

            SelectedGizmo.gameObject.SetActive(select);
        }

        /// <summary>
        /// Matches case-insensitively on the asset name, for example the text "re" matches the name
        /// "Red".
        /// </summary>
        protected override bool WillBeFiltered(string text)
        {
            return Item.name.ToLower().Contains(text.ToLower());
        }
    }
}
