// Stand-in for the in-app web browser plug-in: logs the page it would open.
using UnityEngine;

public static class Browser
{
    public static void Open(string url)
    {
        Debug.Log("Browser.Open: " + url);
    }
}
