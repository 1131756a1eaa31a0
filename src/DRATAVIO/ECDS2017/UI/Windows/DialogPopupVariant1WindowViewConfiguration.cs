using UnityEngine;

namespace DRATAVIO.ECDS2017.UI.Windows
{
    /// <summary>
    /// A view configuration class. Popup configuration with 1 button only.
    /// </summary>
    [CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/UI/Window Configuration/Variant 1 Popup")]
    public class DialogPopupVariant1WindowViewConfiguration : DialogPopupBaseWindowViewConfiguration
    {
        /// <summary>
        /// Specifies the buttom text to be shown.
        /// </summary>
        public string ButtonText = string.Empty;

        /// <summary>
        /// The OrangeButtonClicked event.
        /// </summary>
        public readonly ClickEvent OnButtonClickEvent = new ClickEvent();
    }
}
