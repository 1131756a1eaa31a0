using System;
using GameLibrary.Core.SaveGame.Data;

namespace GameLibrary.OnLine.Analytics.SaveGame.Data
{
    /// <summary>
    /// What the analytics addon keeps per user: the number of sessions.
    /// </summary>
    [Serializable]
    public class AnalyticsAddonUserData : AddonUserData
    {
        public double TotalSessions;
    }
}
