using UnityEngine;

/// <summary>
/// Scene switching for the menus and the battle.
/// </summary>
public static class UIManager
{
    /// <summary>Name of the scene last asked for.</summary>
    public static string currentScene = string.Empty;

    public static void LoadScene(string sceneName)
    {
        currentScene = sceneName;
        Application.LoadLevel(sceneName);
    }
}
