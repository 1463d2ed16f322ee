// A plain stand-in for Unity Analytics: events are recorded, not sent.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        /// <summary>Stand-in: every custom event so far (a copy of its data), for the host and tests.</summary>
        public static List<(string Name, IDictionary<string, object> Data)> Events { get; } = new List<(string, IDictionary<string, object>)>();

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Events.Add((customEventName, eventData == null ? null : new Dictionary<string, object>(eventData)));
        }
    }
}
