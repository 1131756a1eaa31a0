namespace DRATAVIO.ECDS2017.Gameplay.Common.Enums
{
    /// <summary>
    /// The cars of the game. The number and the name are sent to analytics: keep them.
    /// </summary>
    public enum CarType
    {
        CLASSIC_COUPE = 0,
        LIGHT_ROADSTER = 1,
        SPORT_GT = 2,
        OFFROAD_TRUCK = 3
    }
}
