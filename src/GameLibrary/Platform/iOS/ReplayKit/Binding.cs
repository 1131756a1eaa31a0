/*
 * Passes each status query and each action straight to ScreenRecorder. The actions return a
 * string, which Report keeps as the last error when it is not null, so a later call that returns
 * null leaves the earlier text in place.
 */
using iOS;

namespace GameLibrary.Platform.iOS.ReplayKit
{
    /// <summary>
    /// The device's screen recorder: start and stop a recording, then preview or discard it. A call
    /// the recorder refuses leaves its reason in LastError.
    /// </summary>
    public static class Binding
    {
        /// <summary>
        /// Empty until the first non-null result; it is only ever replaced, never cleared.
        /// </summary>
        private static string s_lastError = string.Empty;

        public static bool IsAvailable
        {
            get
            {
                return ScreenRecorder.IsAvailable;
            }
        }

        public static bool IsRecording
        {
            get
            {
                return ScreenRecorder.IsRecording;
            }
        }

        public static bool HaveRecordingAvailable
        {
            get
            {
                return ScreenRecorder.HaveRecording;
            }
        }

        public static string LastError
        {
            get
            {
                return s_lastError;
            }
        }

        public static void StartRecording(bool _microphone)
        {
            Report(ScreenRecorder.StartRecording(_microphone));
        }

        public static void StopRecording()
        {
            Report(ScreenRecorder.StopRecording());
        }

        public static void Preview()
        {
            Report(ScreenRecorder.Preview());
        }

        public static void Discard()
        {
            Report(ScreenRecorder.Discard());
        }

        /// <summary>
        /// A null result changes nothing, so once a string has been kept, LastError still holds it
        /// after later calls that return null.
        /// </summary>
        private static void Report(string _error)
        {
            if (_error != null)
            {
                s_lastError = _error;
            }
        }
    }
}
