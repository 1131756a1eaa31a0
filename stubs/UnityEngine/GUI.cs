// Stand-in for the Unity engine: immediate-mode GUI called from OnGUI; records what is drawn, buttons pressed by `gui` taps.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Immediate-mode GUI: records labels and buttons drawn in the last OnGUI pass; a `gui` tap presses a button once.</summary>
    public static class GUI
    {
        private static readonly List<string> s_presses = new List<string>();
        private static List<string> s_drawing = new List<string>();
        internal static List<string> s_drawn = new List<string>();

        public static bool Button(Rect _position, string _text)
        {
            s_drawing.Add("gui button: " + _text);
            return s_presses.Remove(_text);
        }

        public static void Label(Rect _position, string _text)
        {
            s_drawing.Add("gui: " + _text);
        }

        /// <summary>Queues a press of the button with that caption for the next OnGUI pass.</summary>
        internal static void Press(string _caption)
        {
            s_presses.Add(_caption);
        }

        internal static void BeginPass()
        {
            s_drawing = new List<string>();
        }

        /// <summary>Ends an OnGUI pass: what was drawn becomes what `screen` shows; unused presses are dropped.</summary>
        internal static void EndPass()
        {
            s_drawn = s_drawing;
            s_presses.Clear();
        }

        internal static void Reset()
        {
            s_presses.Clear();
            s_drawing = new List<string>();
            s_drawn = new List<string>();
        }
    }
}
