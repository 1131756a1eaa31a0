// Stand-in for the time server: answers the current UTC time.
using System;

namespace TimeService
{
    /// <summary>
    /// The time server: answers the current UTC time of its clock.
    /// </summary>
    public static class TimeServer
    {
        private static TimeSpan s_offset = TimeSpan.Zero;

        public static DateTime GetUtcTime()
        {
            return DateTime.UtcNow + s_offset;
        }

        /// <summary>
        /// Moves the server's clock on, as a later request would find it.
        /// </summary>
        public static void Advance(TimeSpan _time)
        {
            s_offset += _time;
        }
    }
}
