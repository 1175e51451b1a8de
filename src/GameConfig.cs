using UnityEngine;

/// <summary>
/// Local settings kept in PlayerPrefs. The sound and music switches store 0 for on and 1 for off.
/// </summary>
public static class GameConfig
{
    public const string KEY_SoundOnOff = "KEY_SoundOnOff";

    public const string KEY_MusicOnOff = "KEY_MusicOnOff";

    /// <summary>The stored value, or 0 when the key was never set.</summary>
    public static int GetConfigInt(string key)
    {
        return PlayerPrefs.GetInt(key, 0);
    }
}
