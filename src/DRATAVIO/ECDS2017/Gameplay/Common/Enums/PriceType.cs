namespace DRATAVIO.ECDS2017.Gameplay.Common.Enums
{
    /// <summary>
    /// The ways of paying; the name is sent to analytics.
    /// </summary>
    public enum PriceType
    {
        SOFT_CURRENCY = 0,
        HARD_CURRENCY = 1,
        BLUEPRINT = 2
    }
}
