using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Windows.Utils;
using GameLibrary.Gameplay.Rewards.Addons;
using GameLibrary.Gameplay.Rewards.Addons.Data;

namespace GameLibrary.Gameplay.Rewards.UI.Windows.Components
{
    /// <summary>
    /// A crate slot of the user's inventory; Item is null for an empty slot.
    /// </summary>
    public class RewardItemProxy : ProxyListItem<RewardItem>
    {
        protected override void SetDataImpl()
        {
            UpdateUIState();
        }

        protected virtual void UpdateUIState()
        {
        }

        /// <summary>
        /// Starts unlocking the crate in this slot.
        /// </summary>
        public void UnlockClick()
        {
            if (Item != null)
            {
                ((RewardBackendAddon)GameApp.Instance.GetAddon<IBackendAddon>(RewardBackendAddon.ADDON_TOKEN)).StartUnlock(Item);
            }
        }
    }
}
