using System;
using System.Collections.Generic;

namespace GameLibrary.Core.SaveGame.Data
{
    /// <summary>
    /// User data that holds one block of each registered addon-user-data type, saved with it.
    /// </summary>
    [Serializable]
    public class PlugableUserData
    {
        private static readonly List<Type> s_registeredTypes = new List<Type>();

        public Dictionary<string, AddonUserData> AddonsData { get; set; } = new Dictionary<string, AddonUserData>();

        /// <summary>
        /// Every user holds an instance of a registered type from then on.
        /// </summary>
        public static void RegisterAddonUserData(Type _type)
        {
            if (!s_registeredTypes.Contains(_type))
            {
                s_registeredTypes.Add(_type);
            }
        }

        public AddonUserData GetAddonData(string _token)
        {
            AddonUserData l_data;
            return AddonsData.TryGetValue(_token, out l_data) ? l_data : null;
        }

        /// <summary>
        /// Adds a block for each registered type the user does not hold yet.
        /// </summary>
        public void CreateMissingAddonData()
        {
            foreach (Type l_type in s_registeredTypes)
            {
                string l_token = AddonUserData.GetToken(l_type);
                if (!AddonsData.ContainsKey(l_token))
                {
                    AddonsData[l_token] = (AddonUserData)Activator.CreateInstance(l_type);
                }
            }
        }
    }
}
