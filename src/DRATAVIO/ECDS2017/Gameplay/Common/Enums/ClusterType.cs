namespace DRATAVIO.ECDS2017.Gameplay.Common.Enums
{
    /// <summary>
    /// The clusters of reward spawn points on the map; the number is sent to analytics.
    /// </summary>
    public enum ClusterType
    {
        CLUSTER_1 = 0,
        CLUSTER_2 = 1,
        CLUSTER_3 = 2
    }
}
