namespace DRATAVIO.ECDS2017.Gameplay.Common.Enums
{
    /// <summary>
    /// The stats of a car that can be upgraded; the name and the number are sent to analytics.
    /// </summary>
    public enum UpgradeType
    {
        INVALID = 0,
        POWER = 1,
        BRAKE = 2,
        HANDLING = 3
    }
}
