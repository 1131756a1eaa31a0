/*
 * Names each window of the app: the UI config pairs an id with a view, the window manager keys its
 * windows by it, and navigation buttons name their target with it.
 */
namespace GameLibrary.Core.UI.Windows.Database
{
    /// <summary>
    /// The windows of the app.
    /// </summary>
    public enum WindowId
    {
        /// <summary>
        /// A button whose target is NONE calls Back instead of NavigateTo.
        /// </summary>
        NONE = 0,
        A00_Splash = 1,
        A01_PreLoad = 2,
        A03_ModeSelectionZones = 3,
        B01_Rewards = 4,
        B04_ActionPhasePause = 5,
        B06_ActionPhaseMap = 6,
        B07_Configuration = 7,
        B09_CurrencyShop = 8,
        B10_NewsFeed = 9,
        B11_Bundle = 10,
        B13_RateUs = 11,
        B14_NotEnoughCurrency = 12,
        B16_PurchaseSuccess = 13,
        B17_PurchaseFail = 14,
        B22_CustomizationConfirm = 15,
        B30_CloudConflict = 16,
        B38_InGameZoneLocked = 17,
        B39_InGameInvalidVehicle = 18,
        C01_WelcomeScreen = 19,
        C02_Garage = 20,
        C03_CarConfig = 21,
        C04_CarPurchaseConfirmation = 22,
        C06_ActionPhase = 23,
        DialogPopup = 24
    }
}
