// Stand-in for the Adjust attribution SDK: logs each tracked event.
using UnityEngine;

namespace com.adjust.sdk
{
    public class Adjust
    {
        public static void trackEvent(AdjustEvent adjustEvent)
        {
            string revenue = adjustEvent.revenue.HasValue ? " " + adjustEvent.revenue.Value + " " + adjustEvent.currency : string.Empty;
            Debug.Log("Adjust.trackEvent: " + adjustEvent.eventToken + revenue);
        }
    }
}
