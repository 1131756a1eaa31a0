using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Gameplay.Rewards.Addons;
using UnityEngine;

namespace GameLibrary.Gameplay.Rewards
{
    /// <summary>
    /// A crate in the drive level. The car driving into it picks it up, unless the user's crate
    /// slots are full; a picked-up crate disappears.
    /// </summary>
    public class RewardSpawnPoint : MonoBehaviour
    {
        public int Id;

        private void OnTriggerEnter(Collider _other)
        {
            RewardBackendAddon l_addon = GameApp.Instance.GetAddon<IBackendAddon>(RewardBackendAddon.ADDON_TOKEN) as RewardBackendAddon;
            if (l_addon != null && l_addon.PickUp(this))
            {
                gameObject.SetActive(false);
            }
        }
    }
}
