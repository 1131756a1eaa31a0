using UnityEngine;


namespace DRATAVIO.ECDS2017.UI.Windows
{
    /// <summary>
    /// A view configuration class. Popup configuration with 2 (Normal / Orange) buttons.
    /// </summary>
    [CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/UI/Window Configuration/Variant 2 Popup")]
    public class DialogPopupVariant2WindowViewConfiguration : DialogPopupBaseWindowViewConfiguration
    {
        /// <summary>
        /// Specifies the normal buttom text to be shown.
        /// </summary>
        public string NormalButtonText = string.Empty;

        /// <summary>
        /// The NormalButtonClicked event.
        /// </summary>
        public readonly ClickEvent OnNormalButtonClickEvent = new ClickEvent();


        /// <summary>
        /// Specifies the orange buttom text to be shown.
        /// </summary>
        public string OrangeButtonText = string.Empty;

        /// <summary>
        /// The OrangeButtonClicked event.
        /// </summary>
        public readonly ClickEvent OnOrangeButtonClickEvent = new ClickEvent();
    }
}
