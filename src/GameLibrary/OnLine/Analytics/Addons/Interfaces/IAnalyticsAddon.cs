using System.Collections.Generic;
using GameLibrary.OnLine.Analytics.SaveGame.Data;

namespace GameLibrary.OnLine.Analytics.Addons.Interfaces
{
    /// <summary>
    /// An addon that passes analytics events on to an analytics service.
    /// </summary>
    public interface IAnalyticsAddon
    {
        /// <summary>
        /// The current user's data of this addon, or null before a user is loaded.
        /// </summary>
        AnalyticsAddonUserData GetUserData();

        void SendEvent(string _eventName, Dictionary<string, object> _params);
    }
}
