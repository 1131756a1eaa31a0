using System;
using GameLibrary.Core.SaveGame.Data;

namespace GameLibrary.OnLine.Time.SaveGame.Data
{
    /// <summary>
    /// What the time addon keeps per user: the seconds played.
    /// </summary>
    [Serializable]
    public class TimeManagerAddonUserData : AddonUserData
    {
        public double TotalPlayedTime;
    }
}
