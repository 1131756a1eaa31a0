using UnityEngine;

namespace DRATAVIO.ECDS2017.Gameplay.Common
{
    /// <summary>
    /// The zones where a drive can start.
    /// </summary>
    [CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/Gameplay/Available Spawn Locations")]
    public class AvailableSpawnLocations : ScriptableObject
    {
        public SpawnLocation[] Locations;
    }
}
