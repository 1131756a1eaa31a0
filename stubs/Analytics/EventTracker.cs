// Stand-in for the analytics service: records each event it receives and prints it.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace AnalyticsService
{
    /// <summary>
    /// The analytics service's client: keeps every event received and prints one line per event,
    /// "[analytics] &lt;event&gt; key=value ...".
    /// </summary>
    public static class EventTracker
    {
        public static readonly List<KeyValuePair<string, Dictionary<string, object>>> Events = new List<KeyValuePair<string, Dictionary<string, object>>>();

        public static void Track(string _eventName, Dictionary<string, object> _params)
        {
            Events.Add(new KeyValuePair<string, Dictionary<string, object>>(_eventName, new Dictionary<string, object>(_params)));
            Player.Out.WriteLine("[analytics] " + _eventName + string.Concat(_params.Select(_p => " " + _p.Key + "=" + System.Convert.ToString(_p.Value, CultureInfo.InvariantCulture))));
        }
    }
}
