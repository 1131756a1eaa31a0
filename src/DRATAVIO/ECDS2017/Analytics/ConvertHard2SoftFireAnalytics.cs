/*
 * Sends a ConvertHard2SoftAnalyticsAction each time the sibling Button is clicked. Awake caches
 * the product and amount text from the sibling ECDS2017BuyProductButton. OnEnable and OnDisable
 * attach and detach the click handler, and that handler builds and sends the action from the
 * cached values.
 */
using DRATAVIO.ECDS2017.Analytics.Data;
using DRATAVIO.ECDS2017.UI.Windows.Components;
using GameLibrary.Revenue.IAP.Addons.Data;
using UnityEngine;
using UnityEngine.UI;


namespace DRATAVIO.ECDS2017.Analytics
{
    [RequireComponent(typeof(Button))]
    [RequireComponent(typeof(ECDS2017BuyProductButton))]
    public class ConvertHard2SoftFireAnalytics : MonoBehaviour
    {
        #region Components

        private Button m_button;
        private InAppPurchaseItem m_product;
        private string m_hardCurrencyAmount;

        #endregion

        private void Awake()
        {
            m_button = GetComponent<Button>();

            ECDS2017BuyProductButton buyProductButton = GetComponent<ECDS2017BuyProductButton>();
            m_product = buyProductButton.Product;
            // The label text is copied once, here, so every click reports the text the label held
            // at Awake, not its text at click time.
            m_hardCurrencyAmount = buyProductButton.AmountLabel.text;
        }

        private void OnEnable()
        {
            if (m_button != null)
                m_button.onClick.AddListener(OnClickEventHandler);
        }

        private void OnDisable()
        {
            if (m_button != null)
                m_button.onClick.RemoveListener(OnClickEventHandler);
        }

        private void OnClickEventHandler()
        {
            new ConvertHard2SoftAnalyticsAction(m_product.ProductName, m_hardCurrencyAmount).Send();
        }
    }
}
