// Stand-in for the Unity engine: the console log, written to Player.Out.
using System.Globalization;

namespace UnityEngine
{
    /// <summary>Writes one line per message to Player.Out (warnings and errors prefixed).</summary>
    public static class Debug
    {
        public static bool isDebugBuild
        {
            get { return false; }
        }

        public static void Log(object _message)
        {
            Player.Out.WriteLine(Text(_message));
        }

        public static void LogWarning(object _message)
        {
            Player.Out.WriteLine("Warning: " + Text(_message));
        }

        public static void LogError(object _message)
        {
            Player.Out.WriteLine("Error: " + Text(_message));
        }

        public static void LogFormat(string _format, params object[] _args)
        {
            Player.Out.WriteLine(string.Format(CultureInfo.InvariantCulture, _format, _args));
        }

        private static string Text(object _message)
        {
            return _message == null ? "Null" : _message.ToString();
        }
    }
}
