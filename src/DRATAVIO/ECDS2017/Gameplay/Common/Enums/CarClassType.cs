namespace DRATAVIO.ECDS2017.Gameplay.Common.Enums
{
    /// <summary>
    /// The classes of the cars; the number is sent to analytics.
    /// </summary>
    public enum CarClassType
    {
        CLASSIC = 0,
        LIGHTWEIGHT = 1,
        SPORT = 2,
        ELECTRIC = 3,
        HYPER = 4,
        OFFROAD = 5
    }
}
