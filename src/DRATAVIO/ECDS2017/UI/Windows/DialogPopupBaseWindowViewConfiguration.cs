using GameLibrary.Core.UI.Windows.ViewController;
using UnityEngine.Events;

namespace DRATAVIO.ECDS2017.UI.Windows
{
    /// <summary>
    /// A base class holding data for dialog popup windows.
    /// </summary>
    public abstract class DialogPopupBaseWindowViewConfiguration : WindowConfiguration
    {
        /// <summary>
        /// Specifies the warning icon (yellow exclamation point) should be shown left to the title.
        /// </summary>
        public bool ShowWarningIcon;

        /// <summary>
        /// Specifies if the title should be red or normal brownish.
        /// </summary>
        public bool IsTitleRed;

        /// <summary>
        /// Specifies if the subtitle should be red or normal brownish.
        /// </summary>
        public bool IsSubTitleRed;

        /// <summary>
        /// Specifies if the message should be red or normal brownish grey.
        /// </summary>
        public bool IsMessageRed;

        /// <summary>
        /// Specifies the title to be shown in the popup.
        /// </summary>
        public string Title = string.Empty;

        /// <summary>
        /// Specifies the subtitle to be shown in the popup.
        /// </summary>
        public string SubTitle = string.Empty;

        /// <summary>
        /// Specifies the message to be shown in the popup.
        /// </summary>
        public string Message = string.Empty;

        /// <summary>
        /// Specifies the right image to be shown in the popup; font: ECDS2017_SymbolFont; 
        /// (context: TONE_CANCEL, Image shown on the right side of the message box (above the buttons).
        /// </summary>
        public string RightImage = string.Empty;

        /// <summary>
        /// The close button clicked event.
        /// </summary>
        public readonly ClickEvent OnCloseButtonClickEvent = new ClickEvent();



        /// <summary>
        /// Defines a click event using in Unity buttons
        /// </summary>
        [System.Serializable]
        public class ClickEvent : UnityEvent {}
    }
}
