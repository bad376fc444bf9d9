// Stand-in for the analytics service that LANRIDORFlurry reports to: it records and prints each event.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Analytics
{
    public static class AnalyticsService
    {
        public static readonly List<string> Events = new List<string>();

        public static EventRecordStatus LogEvent(string eventName, IDictionary<string, string> parameters)
        {
            string line = eventName + string.Concat(parameters.Select(p => " " + p.Key + "=" + p.Value));
            Events.Add(line);
            Console.WriteLine("[analytics] " + line);
            return EventRecordStatus.Recorded;
        }
    }
}
