using System;

namespace GameLibrary.Core.SaveGame.Data
{
    /// <summary>
    /// An addon's block of a user's data. Its token is its type name less "AddonUserData".
    /// </summary>
    [Serializable]
    public class AddonUserData
    {
        public static string GetToken(Type _type)
        {
            return _type.Name.Replace("AddonUserData", string.Empty);
        }
    }
}
