using System;
using UnityEngine;

/// <summary>
/// Log of the battle logic. The colour marks the kind of line: red lines are errors, yellow ones
/// warnings.
/// </summary>
public static class Log
{
    public static void WriteLine(string message, ConsoleColor color = ConsoleColor.Gray)
    {
        if (color == ConsoleColor.Red)
            Debug.LogError(message);
        else if (color == ConsoleColor.Yellow)
            Debug.LogWarning(message);
        else
            Debug.Log(message);
    }
}
