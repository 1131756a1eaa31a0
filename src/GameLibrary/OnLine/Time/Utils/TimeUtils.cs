using System;

namespace GameLibrary.OnLine.Time.Utils
{
    public static class TimeUtils
    {
        /// <summary>
        /// "hh:mm:ss", with the days in front when there are any ("2d 03:04:05"); no less than
        /// zero.
        /// </summary>
        public static string GetDisplayTime(TimeSpan _time)
        {
            if (_time < TimeSpan.Zero)
            {
                _time = TimeSpan.Zero;
            }
            string l_clock = string.Format("{0:00}:{1:00}:{2:00}", _time.Hours, _time.Minutes, _time.Seconds);
            return _time.Days > 0 ? _time.Days + "d " + l_clock : l_clock;
        }
    }
}
