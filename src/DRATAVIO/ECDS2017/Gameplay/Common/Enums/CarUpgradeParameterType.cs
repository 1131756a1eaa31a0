namespace DRATAVIO.ECDS2017.Gameplay.Common.Enums
{
    /// <summary>
    /// The kinds of requirement of an upgrade or a car purchase: another stat's level, a price,
    /// blueprints or upgrade points.
    /// </summary>
    public enum CarUpgradeParameterType
    {
        NEEDED_BRAKE_LEVEL_AT = 0,
        NEEDED_CONTROL_LEVEL_AT = 1,
        NEEDED_POWER_LEVEL_AT = 2,
        SOFT_CURRENCY = 3,
        HARD_CURRENCY = 4,
        BLUEPRINT = 5,
        NEED_BRAKE_UPGRADE_POINT = 6,
        NEED_CONTROL_UPGRADE_POINT = 7,
        NEED_POWER_UPGRADE_POINT = 8
    }
}
