using System;
using GameLibrary.Core.Addons.Data;
using UnityEngine;

namespace GameLibrary.Core.UI.Addons.Config
{
    /// <summary>
    /// The UI addon's app data: the chosen language.
    /// </summary>
    [Serializable]
    public class UIAddonData : AddonData
    {
        public SystemLanguage Locale = SystemLanguage.English;
    }
}
