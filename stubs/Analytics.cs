// Stand-in for Unity Analytics (UnityEngine.Analytics): custom events are printed one line each.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok,
        TooManyItems,
        InvalidData
    }

    public static class Analytics
    {
        const int MaxParameters = 10;

        public static AnalyticsResult CustomEvent(string customEventName)
        {
            return CustomEvent(customEventName, null);
        }

        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            if (string.IsNullOrEmpty(customEventName))
                return AnalyticsResult.InvalidData;
            if (eventData != null && eventData.Count > MaxParameters)
                return AnalyticsResult.TooManyItems;
            StringBuilder line = new StringBuilder("analytics: ").Append(customEventName);
            if (eventData != null)
                foreach (KeyValuePair<string, object> pair in eventData)
                    line.Append(' ').Append(pair.Key).Append('=').Append(pair.Value);
            // Nothing is sent: the stub only prints the line and returns Ok, while Unity Analytics
            // submits the event to its service.
            Console.WriteLine(line.ToString());
            return AnalyticsResult.Ok;
        }
    }
}
