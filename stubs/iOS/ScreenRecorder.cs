// Stand-in for the device side of the iOS screen recorder (ReplayKit): records the screen, keeps the finished recording for preview or discard.
using UnityEngine;

namespace iOS
{
    /// <summary>
    /// The device's screen recorder, called as native functions: each call prints one line `[replaykit] ...`;
    /// a call made in the wrong state changes nothing and answers its error (null on success).
    /// </summary>
    public static class ScreenRecorder
    {
        private static bool s_available;
        private static bool s_recording;
        private static bool s_haveRecording;

        public static bool IsAvailable
        {
            get { return s_available; }
        }

        public static bool IsRecording
        {
            get { return s_recording; }
        }

        public static bool HaveRecording
        {
            get { return s_haveRecording; }
        }

        public static string StartRecording(bool _microphone)
        {
            if (s_recording || s_haveRecording)
            {
                return Fail("start", s_recording ? "already recording" : "a recording is waiting: preview or discard it first");
            }
            s_recording = true;
            return Done("recording started, microphone " + (_microphone ? "on" : "off"));
        }

        public static string StopRecording()
        {
            if (!s_recording)
            {
                return Fail("stop", "not recording");
            }
            s_recording = false;
            s_haveRecording = true;
            return Done("recording stopped, recording available");
        }

        public static string Preview()
        {
            return s_haveRecording ? Done("preview shown") : Fail("preview", "no recording");
        }

        public static string Discard()
        {
            if (!s_haveRecording)
            {
                return Fail("discard", "no recording");
            }
            s_haveRecording = false;
            return Done("recording discarded");
        }

        /// <summary>Host side: the device switched on, the recorder available and empty.</summary>
        public static void Reset()
        {
            s_available = true;
            s_recording = false;
            s_haveRecording = false;
        }

        private static string Done(string _what)
        {
            Player.Out.WriteLine("[replaykit] " + _what);
            return null;
        }

        private static string Fail(string _call, string _error)
        {
            Player.Out.WriteLine("[replaykit] " + _call + " failed: " + _error);
            return _error;
        }
    }
}
