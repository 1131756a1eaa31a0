namespace DRATAVIO.ECDS2017.Gameplay.Common.Enums
{
    /// <summary>
    /// The kinds of item a reward or a gacha box gives; every member after UPGRADE_POWER is a car's
    /// blueprint.
    /// </summary>
    public enum ItemType
    {
        INVALID = 0,
        HARD_CURRENCY = 1,
        SOFT_CURRENCY = 2,
        UPGRADE_BRAKE = 3,
        UPGRADE_CONTROL = 4,
        UPGRADE_POWER = 5,
        BLUEPRINT_CLASSIC_COUPE = 6,
        BLUEPRINT_LIGHT_ROADSTER = 7,
        BLUEPRINT_SPORT_GT = 8,
        BLUEPRINT_OFFROAD_TRUCK = 9
    }
}
