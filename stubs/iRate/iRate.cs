// Stand-in for the app-rating prompt plug-in: logs instead of prompting.
using UnityEngine;

public static class iRate
{
    public static void Init()
    {
        Debug.Log("iRate.Init");
    }

    public static void DoRate()
    {
        Debug.Log("iRate.DoRate");
    }
}
