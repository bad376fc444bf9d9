/*
 * Passes game events to AnalyticsService.LogEvent, with one parameter each.
 */
using System.Collections.Generic;
using UnityEngine;

//Reports game events to analytics
public class LANRIDORFlurry : MonoBehaviour
{
    public void pSetEventKeyVal(string eventName, string value)
    {
        // The key is the event name, so ("Level", "3") logs event Level with Level=3.
        Analytics.AnalyticsService.LogEvent(eventName, new Dictionary<string, string> { { eventName, value } });
    }

    public void pSetEventNameKeyVal(string eventName, string key, string value)
    {
        Analytics.AnalyticsService.LogEvent(eventName, new Dictionary<string, string> { { key, value } });
    }
}
