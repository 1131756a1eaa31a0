using System;
using System.Collections.Generic;

namespace GameLibrary.Core.SaveGame.Data
{
    /// <summary>
    /// A user's save data: the wallet, the slots and every addon's user data.
    /// </summary>
    [Serializable]
    public class UserData : PlugableUserData
    {
        public Wallet Wallet { get; set; }

        public List<Slot> Slots { get; set; } = new List<Slot>();

        public int CurrentSlotIndex { get; set; }

        /// <summary>
        /// The current slot as T, or null when there is none or it is another type.
        /// </summary>
        public T GetCurrentSlot<T>() where T : Slot
        {
            return CurrentSlotIndex >= 0 && CurrentSlotIndex < Slots.Count ? Slots[CurrentSlotIndex] as T : null;
        }
    }
}
