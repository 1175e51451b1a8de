// Stand-in for the Google Play expansion-file (OBB) plug-in: looks for a main OBB file on local storage.
using System.IO;
using UnityEngine;

public static class GooglePlayDownloader
{
    /// <summary>
    /// The folder that holds the expansion files.
    /// </summary>
    public static string GetExpansionFilePath()
    {
        return Path.Combine(Application.persistentDataPath, "obb");
    }

    /// <summary>
    /// The main expansion file ("main.VERSION.PACKAGE.obb") in that folder, or null when there is none.
    /// </summary>
    public static string GetMainOBBPath(string expansionFilePath)
    {
        if (expansionFilePath == null || !Directory.Exists(expansionFilePath))
            return null;
        string[] files = Directory.GetFiles(expansionFilePath, "main.*.obb");
        return files.Length > 0 ? files[0] : null;
    }
}
