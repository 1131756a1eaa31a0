using UnityEngine;

namespace DRATAVIO.ECDS2017.UI.Windows
{
    /// <summary>
    /// A view configuration class. Popup configuration with 2 x (Tone BG) Normal button.
    /// </summary>
    [CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/UI/Window Configuration/Variant 3 Popup")]
    public class DialogPopupVariant3WindowViewConfiguration : DialogPopupBaseWindowViewConfiguration
    {
        /// <summary>
        /// Specifies the normal buttom left text to be shown.
        /// </summary>
        public string NormalLeftButtonText = string.Empty;

        /// <summary>
        /// The NormalLeftButtonClicked event.
        /// </summary>
        public readonly ClickEvent OnLeftButtonClickEvent = new ClickEvent();


        /// <summary>
        /// Specifies the normal buttom right text to be shown.
        /// </summary>
        public string NormalRightButtonText = string.Empty;

        /// <summary>
        /// The NormalRightButtonClicked event.
        /// </summary>
        public readonly ClickEvent OnRightButtonClickEvent = new ClickEvent();
    }
}
