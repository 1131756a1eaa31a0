using System;

namespace GameLibrary.Core.Addons.Data
{
    /// <summary>
    /// A backend addon's block of app-wide data, kept and saved in GameApp.AppData.
    /// </summary>
    [Serializable]
    public class AddonData
    {
    }
}
