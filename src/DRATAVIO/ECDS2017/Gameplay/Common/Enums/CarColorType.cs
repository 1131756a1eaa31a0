namespace DRATAVIO.ECDS2017.Gameplay.Common.Enums
{
    /// <summary>
    /// The paints of the cars.
    /// </summary>
    public enum CarColorType
    {
        RED = 0,
        BLUE = 1,
        BLACK = 2,
        YELLOW = 3
    }
}
