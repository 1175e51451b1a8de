// Stand-in for the OneSignal push SDK: logs each tag.
using UnityEngine;

public static class OneSignal
{
    public static void SendTag(string key, string value)
    {
        Debug.Log("OneSignal.SendTag: " + key + "=" + value);
    }
}
