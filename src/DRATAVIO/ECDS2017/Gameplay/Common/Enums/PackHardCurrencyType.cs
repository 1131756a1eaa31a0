namespace DRATAVIO.ECDS2017.Gameplay.Common.Enums
{
    /// <summary>
    /// The hard-currency packs of the shop; INVALID is no pack.
    /// </summary>
    public enum PackHardCurrencyType
    {
        INVALID = 0,
        SMALL = 1,
        MEDIUM = 2,
        BIG = 3
    }
}
