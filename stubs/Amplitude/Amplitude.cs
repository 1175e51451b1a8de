// Stand-in for the Amplitude analytics SDK: logs each event.
using UnityEngine;

public class Amplitude
{
    static readonly Amplitude s_Instance = new Amplitude();

    public static Amplitude Instance
    {
        get { return s_Instance; }
    }

    public void init(string apiKey)
    {
        Debug.Log("Amplitude.init");
    }

    public void logEvent(string eventType)
    {
        Debug.Log("Amplitude.logEvent: " + eventType);
    }
}
