// Stand-in for the Unity engine: the application (save folder, identity, quitting).
using System.IO;

namespace UnityEngine
{
    /// <summary>The running application: save folder (GAME_DATA_PATH or ./save), bundle id, Quit.</summary>
    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string l_path = System.Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                l_path = Path.GetFullPath(string.IsNullOrEmpty(l_path) ? "./save" : l_path);
                Directory.CreateDirectory(l_path);
                return l_path;
            }
        }

        public static string identifier { get; internal set; } = "com.example.game";

        public static bool isPlaying
        {
            get { return true; }
        }

        public static SystemLanguage systemLanguage
        {
            get { return SystemLanguage.English; }
        }

        /// <summary>Ends the loop: Player stops after the current command or frame.</summary>
        public static void Quit()
        {
            Player.s_quitting = true;
        }
    }
}
