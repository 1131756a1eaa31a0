namespace DRATAVIO.ECDS2017.Gameplay.Common.Enums
{
    /// <summary>
    /// The zones of the map. The number and the name are sent to analytics; a name with "EXPANSION"
    /// is an expansion zone.
    /// </summary>
    public enum ZoneType
    {
        DOWNTOWN = 0,
        HARBOUR = 1,
        CANYON_EXPANSION = 2
    }
}
