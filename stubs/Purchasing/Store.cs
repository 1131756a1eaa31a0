// Stand-in for the store's in-app purchasing: it answers unpaid unless a test pays.
using System;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// The store: a purchase is paid only when a test has paid for it beforehand
    /// (PayNextPurchase); otherwise the payment is declined. Each purchase prints one line,
    /// "[store] purchase &lt;product&gt;: paid|PaymentDeclined".
    /// </summary>
    public static class Store
    {
        private static int s_paidPurchases;

        public static void PayNextPurchase()
        {
            ++s_paidPurchases;
        }

        public static void Purchase(string _productId, Action _onPaid, Action<PurchaseFailureReason> _onFailed)
        {
            if (s_paidPurchases > 0)
            {
                --s_paidPurchases;
                Player.Out.WriteLine("[store] purchase " + _productId + ": paid");
                _onPaid();
                return;
            }
            Player.Out.WriteLine("[store] purchase " + _productId + ": " + PurchaseFailureReason.PaymentDeclined);
            _onFailed(PurchaseFailureReason.PaymentDeclined);
        }
    }
}
