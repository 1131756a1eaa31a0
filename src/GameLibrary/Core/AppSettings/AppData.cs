using System;
using System.Collections.Generic;
using GameLibrary.Core.Addons.Data;

namespace GameLibrary.Core.AppSettings
{
    /// <summary>
    /// App-wide settings, saved apart from the users, with each backend addon's block of data.
    /// The game derives its own settings from it.
    /// </summary>
    [Serializable]
    public class AppData
    {
        public Dictionary<string, AddonData> AddonsData { get; set; } = new Dictionary<string, AddonData>();

        public AddonData GetAddonData(string _token)
        {
            AddonData l_data;
            return AddonsData.TryGetValue(_token, out l_data) ? l_data : null;
        }
    }
}
