// Stand-in for the Facebook SDK: initialises, never logs in (every login is cancelled), and logs app events.
using System.Collections.Generic;
using Facebook;
using UnityEngine;

public static class FB
{
    public static bool IsInitialized { get; private set; }

    public static bool IsLoggedIn
    {
        get { return false; }
    }

    public static string UserId
    {
        get { return string.Empty; }
    }

    public static string AccessToken
    {
        get { return string.Empty; }
    }

    public static void Init(InitDelegate onInitComplete)
    {
        IsInitialized = true;
        if (onInitComplete != null)
            onInitComplete();
    }

    public static void ActivateApp()
    {
        Debug.Log("FB.ActivateApp");
    }

    public static void Login(string scope, FacebookDelegate callback)
    {
        Debug.Log("FB.Login(" + scope + "): cancelled");
        if (callback != null)
            callback(new FBResult("{\"is_logged_in\":false,\"cancelled\":true}", "Login cancelled"));
    }

    /// <summary>
    /// Only logs the message; the Facebook SDK shows a request dialog.
    /// </summary>
    public static void AppRequest(string message)
    {
        Debug.Log("FB.AppRequest: " + message);
    }

    public static class AppEvents
    {
        /// <summary>
        /// valueToSum is ignored and nothing is sent, unlike the Facebook SDK, which records the
        /// event and its sum with Facebook.
        /// </summary>
        public static void LogEvent(string logEvent, float? valueToSum, Dictionary<string, object> parameters)
        {
            Debug.Log("FB.AppEvents.LogEvent: " + logEvent + Describe(parameters));
        }

        public static void LogPurchase(float logPurchase, string currency, Dictionary<string, object> parameters)
        {
            Debug.Log("FB.AppEvents.LogPurchase: " + logPurchase + " " + currency + Describe(parameters));
        }

        static string Describe(Dictionary<string, object> parameters)
        {
            if (parameters == null)
                return string.Empty;
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<string, object> pair in parameters)
            {
                pairs.Add(pair.Key + "=" + pair.Value);
            }
            return " {" + string.Join(", ", pairs) + "}";
        }
    }
}
