// Stand-in for the Unity engine: loads text assets from the Resources folder beside the program.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>Loads TextAssets from &lt;program folder&gt;/Resources/&lt;path&gt;.*; other types are not found.</summary>
    public static class Resources
    {
        public static T Load<T>(string _path) where T : Object
        {
            if (!typeof(T).IsAssignableFrom(typeof(TextAsset)))
            {
                return null;
            }
            string l_full = Path.Combine(AppContext.BaseDirectory, "Resources", _path);
            string l_folder = Path.GetDirectoryName(l_full);
            if (!Directory.Exists(l_folder))
            {
                return null;
            }
            string[] l_files = Directory.GetFiles(l_folder, Path.GetFileName(l_full) + ".*");
            Array.Sort(l_files, StringComparer.Ordinal);
            if (l_files.Length == 0)
            {
                return null;
            }
            TextAsset l_asset = new TextAsset(File.ReadAllText(l_files[0]));
            l_asset.name = Path.GetFileNameWithoutExtension(l_files[0]);
            return (T)(Object)l_asset;
        }
    }
}
