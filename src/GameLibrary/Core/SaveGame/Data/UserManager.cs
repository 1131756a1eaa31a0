using GameLibrary.Core.SaveGame;

namespace GameLibrary.Core.SaveGame.Data
{
    /// <summary>
    /// Holds the current user, reads it from the save file and writes it back.
    /// </summary>
    public class UserManager
    {
        private const string USER_FILE = "user.json";

        /// <summary>
        /// The current user, or null until one is loaded or created.
        /// </summary>
        public UserData GetCurrentUser { get; private set; }

        /// <summary>
        /// Reads the saved user; false when none was saved.
        /// </summary>
        public bool LoadUser()
        {
            GetCurrentUser = SaveFile.Read<UserData>(USER_FILE);
            if (GetCurrentUser == null)
            {
                return false;
            }
            GetCurrentUser.CreateMissingAddonData();
            return true;
        }

        /// <summary>
        /// Makes a new current user with the given wallet and first slot, and every registered
        /// addon's user data.
        /// </summary>
        public UserData CreateUser(Wallet _wallet, Slot _firstSlot)
        {
            GetCurrentUser = new UserData { Wallet = _wallet };
            GetCurrentUser.Slots.Add(_firstSlot);
            GetCurrentUser.CreateMissingAddonData();
            return GetCurrentUser;
        }

        public void SaveUser()
        {
            if (GetCurrentUser != null)
            {
                SaveFile.Write(USER_FILE, GetCurrentUser);
            }
        }
    }
}
