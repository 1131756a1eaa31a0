/*
 * Creates the general popups with AddWindow, wires their close and navigation buttons, and keeps
 * the currency shop in Shop so that BuildRevenue can add packs and video buttons to it later.
 */
using DRATAVIO.ECDS2017.UI.Windows;
using GameLibrary.Core.UI.Windows.Database;
using UnityEngine;

namespace Example
{
    public static partial class Scene
    {
        public static B09_CurrencyShopWindowViewController Shop;
        public static CloseAppPopupWindowViewConfiguration CloseAppConfiguration;

        /// <summary>
        /// The dialog popup with the quit dialog behind the UI's quit button, the shop, rate-us,
        /// cloud-conflict and invalid-vehicle popups.
        /// </summary>
        static partial void BuildWindows()
        {
            DialogPopupWindowViewController l_dialog = AddWindow<DialogPopupWindowViewController>(WindowId.DialogPopup);
            // Fill made the dialog's option objects and labels, and each option's labels are moved
            // inside its object.
            Under(l_dialog.Option1GO, l_dialog.Option1OrangeButtonLabel);
            Under(l_dialog.Option2GO, l_dialog.Option2NormalButtonLabel, l_dialog.Option2OrangeButtonLabel);
            Under(l_dialog.Option3GO, l_dialog.Option3LeftButtonLabel, l_dialog.Option3RightButtonLabel);
            CloseAppConfiguration = Asset<CloseAppPopupWindowViewConfiguration>("CloseAppPopup");
            // The quit button sits directly under the UI root and opens the dialog popup with the
            // close-app configuration.
            AddNavigationButton(UIRoot, "QuitButton", WindowId.DialogPopup, CloseAppConfiguration);

            Shop = AddWindow<B09_CurrencyShopWindowViewController>(WindowId.B09_CurrencyShop);
            // The two tab buttons call the shop's gold and soft handlers.
            Shop.GoldCurrencyButton.onClick.AddListener(Shop.OnShowGoldClickEventHandler);
            Shop.SoftCurrencyButton.onClick.AddListener(Shop.OnShowSoftClickEventHandler);
            AddNavigationButton(Shop.gameObject, "CloseButton", WindowId.NONE);

            AddNavigationButton(AddWindow<B13_RateUsWindowViewController>(WindowId.B13_RateUs).gameObject, "CloseButton", WindowId.NONE);
            AddNavigationButton(AddWindow<B30_CloudConflictWindowViewController>(WindowId.B30_CloudConflict).gameObject, "CloseButton", WindowId.NONE);
            // This window gets no close button.
            AddWindow<B39_InGameInvalidVehicleWindowViewController>(WindowId.B39_InGameInvalidVehicle);
            AddNavigationButton(AddWindow<B10_NewsFeedWindowViewController>(WindowId.B10_NewsFeed).gameObject, "CloseButton", WindowId.NONE);
        }
    }
}
