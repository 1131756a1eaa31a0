/*
 * Abstract item whose subclasses supply a duration in days and a discount.
 */
namespace GameLibrary.Revenue.IAP.Addons.Data
{
    public abstract class TimeLimitedInAppPurchaseItem : InAppPurchaseItem
    {
        public abstract int DurationInDays { get; }
        public abstract int Discount { get; }
    }
}
