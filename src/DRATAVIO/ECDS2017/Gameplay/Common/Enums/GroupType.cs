namespace DRATAVIO.ECDS2017.Gameplay.Common.Enums
{
    /// <summary>
    /// The groups of reward spawn points within a cluster; the number is sent to analytics.
    /// </summary>
    public enum GroupType
    {
        GROUP_1 = 0,
        GROUP_2 = 1,
        GROUP_3 = 2
    }
}
