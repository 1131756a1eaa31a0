// Stand-in for the Unity engine: the host's part, which runs frames and reads a player's taps, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// Runs the engine loop: Frame() runs one frame (1/60 s); Run(input) reads one command a line
    /// (`path Method [arg]`, `click path`, `gui caption`, `wait seconds`, `screen`, `quit`), runs it,
    /// then runs one second of frames.
    /// </summary>
    public static class Player
    {
        private static readonly Dictionary<int, Action> s_levels = new Dictionary<int, Action>();
        private static TextWriter s_out;
        internal static bool s_quitting;

        /// <summary>Where Debug, `screen` and every stand-in write their lines (Console.Out unless set).</summary>
        public static TextWriter Out
        {
            get { return s_out ?? Console.Out; }
            set { s_out = value; }
        }

        /// <summary>True once Application.Quit() has ended the loop (until Reset).</summary>
        public static bool IsQuitting
        {
            get { return s_quitting; }
        }

        /// <summary>The code that builds a level; SceneManager.LoadScene(_index) calls it.</summary>
        public static void RegisterLevel(int _index, Action _build)
        {
            s_levels[_index] = _build;
        }

        internal static Action Level(int _index)
        {
            Action l_build;
            return s_levels.TryGetValue(_index, out l_build) ? l_build : null;
        }

        /// <summary>
        /// One frame: time advances; Start, Update, coroutines, animators, LateUpdate, OnGUI;
        /// then the frame's Destroy calls and a pending level load.
        /// </summary>
        public static void Frame()
        {
            Time.Advance();
            Behaviour[] l_behaviours = Behaviour.s_ticking.ToArray();
            foreach (Behaviour l_behaviour in l_behaviours)
            {
                if (l_behaviour.m_live && !l_behaviour.m_started && !l_behaviour.m_destroyed)
                {
                    l_behaviour.m_started = true;
                    Messages.Send(l_behaviour, "Start");
                }
            }
            Send(l_behaviours, "Update");
            Coroutine.ResumeAll();
            foreach (Behaviour l_behaviour in l_behaviours)
            {
                Animator l_animator = l_behaviour as Animator;
                if (l_animator != null && l_animator.m_live && !l_animator.m_destroyed)
                {
                    l_animator.Tick();
                }
            }
            Send(l_behaviours, "LateUpdate");
            GUI.BeginPass();
            Send(l_behaviours, "OnGUI");
            GUI.EndPass();
            Object.RunPendingDestroys();
            SceneManager.RunPendingLoad();
        }

        private static void Send(Behaviour[] _behaviours, string _message)
        {
            foreach (Behaviour l_behaviour in _behaviours)
            {
                if (l_behaviour.m_live && l_behaviour.m_started && !l_behaviour.m_destroyed)
                {
                    Messages.Send(l_behaviour, _message);
                }
            }
        }

        /// <summary>Runs ceil(_seconds * 60) frames, stopping early once quitting.</summary>
        public static void RunFrames(float _seconds)
        {
            int l_frames = (int)Math.Ceiling(_seconds * 60.0 - 1e-6);
            for (int i = 0; i < l_frames && !s_quitting; i++)
            {
                Frame();
            }
        }

        /// <summary>Reads commands until `quit`, the end of the input or Application.Quit(); each is followed by one second of frames.</summary>
        public static void Run(TextReader _input)
        {
            string l_line;
            while (!s_quitting && (l_line = _input.ReadLine()) != null)
            {
                l_line = l_line.Trim();
                if (l_line.Length == 0 || l_line.StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }
                if (l_line == "quit")
                {
                    break;
                }
                float l_seconds = 1f;
                try
                {
                    l_seconds = Command(l_line);
                }
                catch (Exception l_exception)
                {
                    LogException(l_exception);
                }
                RunFrames(l_seconds);
            }
        }

        /// <summary>Runs one command; answers how many seconds of frames follow it.</summary>
        private static float Command(string _line)
        {
            int l_space = _line.IndexOf(' ');
            string l_word = l_space < 0 ? _line : _line.Substring(0, l_space);
            string l_rest = l_space < 0 ? "" : _line.Substring(l_space + 1).Trim();
            if (l_word == "screen")
            {
                Screen();
                return 1f;
            }
            if (l_word == "wait")
            {
                return float.Parse(l_rest, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            if (l_word == "gui")
            {
                GUI.Press(l_rest);
                return 1f;
            }
            if (l_word == "click")
            {
                GameObject l_target = FindTarget(l_rest);
                Button l_button = l_target != null ? l_target.GetComponent<Button>() : null;
                if (l_target == null)
                {
                    return 1f;
                }
                if (l_button == null)
                {
                    Out.WriteLine("[player] " + l_rest + " has no button");
                }
                else if (!l_button.interactable)
                {
                    Out.WriteLine("[player] " + l_rest + " is not interactable");
                }
                else
                {
                    l_button.onClick.Invoke();
                }
                return 1f;
            }
            GameObject l_object = FindTarget(l_word);
            if (l_object != null)
            {
                int l_argumentAt = l_rest.IndexOf(' ');
                string l_method = l_argumentAt < 0 ? l_rest : l_rest.Substring(0, l_argumentAt);
                string l_argument = l_argumentAt < 0 ? "" : l_rest.Substring(l_argumentAt + 1).Trim();
                if (l_argument.Length == 0)
                {
                    l_object.SendMessage(l_method);
                }
                else
                {
                    l_object.SendMessage(l_method, Parse(l_argument));
                }
            }
            return 1f;
        }

        private static GameObject FindTarget(string _path)
        {
            GameObject l_found = GameObject.Find(_path);
            if (l_found == null)
            {
                Out.WriteLine("[player] no object " + _path);
            }
            return l_found;
        }

        private static object Parse(string _argument)
        {
            int l_int;
            float l_float;
            bool l_bool;
            if (int.TryParse(_argument, NumberStyles.Integer, CultureInfo.InvariantCulture, out l_int))
            {
                return l_int;
            }
            if (float.TryParse(_argument, NumberStyles.Float, CultureInfo.InvariantCulture, out l_float))
            {
                return l_float;
            }
            if (bool.TryParse(_argument, out l_bool))
            {
                return l_bool;
            }
            return _argument;
        }

        /// <summary>Prints what a player sees: texts, images and animator states of active objects, then the last OnGUI pass.</summary>
        private static void Screen()
        {
            foreach (GameObject l_root in GameObject.s_all.ToArray())
            {
                if (l_root.transform.parent == null)
                {
                    foreach (GameObject l_object in l_root.Tree())
                    {
                        if (!l_object.activeInHierarchy)
                        {
                            continue;
                        }
                        foreach (Graphic l_graphic in l_object.GetComponents<Graphic>())
                        {
                            string l_text = l_graphic.enabled ? l_graphic.ScreenText : null;
                            if (l_text != null)
                            {
                                Out.WriteLine(PathOf(l_object) + ": " + l_text);
                            }
                        }
                        Animator l_animator = l_object.GetComponent<Animator>();
                        if (l_animator != null && l_animator.enabled && l_animator.m_current != null)
                        {
                            Out.WriteLine(PathOf(l_object) + ": <" + l_animator.m_current + ">");
                        }
                    }
                }
            }
            foreach (string l_line in GUI.s_drawn)
            {
                Out.WriteLine(l_line);
            }
        }

        private static string PathOf(GameObject _object)
        {
            StringBuilder l_path = new StringBuilder(_object.name);
            for (Transform l_at = _object.transform.parent; l_at != null; l_at = l_at.parent)
            {
                l_path.Insert(0, l_at.name + "/");
            }
            return l_path.ToString();
        }

        /// <summary>Prints an exception a script threw, as Unity's console does, and goes on.</summary>
        internal static void LogException(Exception _exception)
        {
            Out.WriteLine("Error: " + _exception.GetType().Name + ": " + _exception.Message);
            string l_trace = _exception.StackTrace;
            if (!string.IsNullOrEmpty(l_trace))
            {
                Out.WriteLine("  " + l_trace.Split('\n')[0].Trim());
            }
        }

        /// <summary>
        /// A fresh start: destroys every object now (OnDisable/OnDestroy run), forgets levels, pending destroys,
        /// loads, GUI presses and touches; time back to 0 with timeScale 1; Random reseeded with 0.
        /// </summary>
        public static void Reset()
        {
            for (int i = 0; i < 10 && GameObject.s_all.Count > 0; i++)
            {
                foreach (GameObject l_object in GameObject.s_all.ToArray())
                {
                    if (l_object.transform.parent == null)
                    {
                        l_object.DestroyTree();
                    }
                }
            }
            GameObject.s_all.Clear();
            Behaviour.s_ticking.Clear();
            Coroutine.Clear();
            Object.ClearPendingDestroys();
            SceneManager.Reset();
            s_levels.Clear();
            GUI.Reset();
            Input.SimulateTouches();
            Input.SetTouchPressureSupported(false);
            s_quitting = false;
            Time.Reset();
            Random.InitState(0);
        }
    }
}
