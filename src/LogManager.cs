using UnityEngine;

/// <summary>
/// The client's log, written to the engine log by level.
/// </summary>
public static class LogManager
{
    public static void Log_Debug(object message)
    {
        Debug.Log(message);
    }

    public static void Log_Info(object message)
    {
        Debug.Log(message);
    }

    public static void Log_Warn(object message)
    {
        Debug.LogWarning(message);
    }

    public static void Log_Error(object message)
    {
        Debug.LogError(message);
    }
}
