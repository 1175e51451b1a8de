using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Content patches: data and resource files downloaded into patchPath, which then take the place of
/// the built-in ones. This build has no patch host, so Sync finds nothing to download and finishes
/// at once; files already in patchPath still count as patched.
/// </summary>
public class PatchManager
{
    private static PatchManager s_Instance;

    private static Action s_PatchDone;

    public static PatchManager Instance
    {
        get
        {
            if (s_Instance == null)
                s_Instance = new PatchManager();
            return s_Instance;
        }
    }

    /// <summary>Folder of the patched files, ending with a separator.</summary>
    public static string patchPath
    {
        get { return Path.Combine(Application.persistentDataPath, "patch") + Path.DirectorySeparatorChar; }
    }

    /// <summary>Progress while downloading: state (0 downloading), files done, files in all, fraction of the current file.</summary>
    public event Action<int, int, int, float> onUpdate;

    public bool syncing { get; private set; }

    public bool patchFinished { get; private set; }

    public bool patchError { get; private set; }

    public static bool IsPatched(string fileName)
    {
        return File.Exists(patchPath + fileName);
    }

    /// <summary>done runs each time a patch has been applied, so the data it read is read again.</summary>
    public static void AddPatchDoneDelegate(Action done)
    {
        s_PatchDone += done;
    }

    /// <summary>Checks for and downloads the patches of this version; with no patch host there are none.</summary>
    public void Sync()
    {
        syncing = true;
        patchError = false;
        patchFinished = false;

        syncing = false;
        patchFinished = true;
    }
}
