using System;
using GameLibrary.Core.AppSettings;

namespace DRATAVIO.ECDS2017.Config
{
    /// <summary>
    /// The game's settings: speed units, cloud saving, notifications and volumes.
    /// </summary>
    [Serializable]
    public class ECDS2017AppConfig : AppData
    {
        public enum DisplayUnits
        {
            KmH = 0,
            MpH = 1
        }

        public DisplayUnits Units;
        public bool SaveOnCloud;
        public bool EnabledNotifications;
        public float FxVolume = 1f;
        public float MusicVolume = 1f;
        public float CarFxVolume = 1f;
    }
}
