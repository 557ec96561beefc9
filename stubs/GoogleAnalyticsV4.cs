// Stand-in for the Google Analytics v4 component: not the service. LogEvent writes the event to the log.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Debug.Log("Analytics event: " + eventCategory + ", " + eventAction + ", " + eventLabel + ", " + value);
    }
}
