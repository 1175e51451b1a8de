using UnityEngine;

/// <summary>
/// The UI camera and whether it takes input. Input is off while any Lock(true) is not yet matched
/// by a Lock(false) (a panel switch or an animation runs), while the tutorial lock is set, and
/// while the camera is disabled with SetEnable(false).
/// </summary>
public static class CameraTool
{
    private static NGUICamera s_UICamera;

    private static bool s_TutorialLock;

    private static bool s_Enabled = true;

    public static int lockCount { get; private set; }

    /// <summary>The scene's UI camera, found again after a scene change.</summary>
    public static NGUICamera uiCamera
    {
        get
        {
            if (s_UICamera == null)
                s_UICamera = Object.FindObjectOfType(typeof(NGUICamera)) as NGUICamera;
            return s_UICamera;
        }
    }

    public static void Lock(bool locked)
    {
        if (locked)
            lockCount++;
        else if (lockCount > 0)
            lockCount--;
        apply();
    }

    public static void SetTutorialLock(bool locked)
    {
        s_TutorialLock = locked;
        apply();
    }

    public static void SetEnable(bool enable)
    {
        s_Enabled = enable;
        apply();
    }

    private static void apply()
    {
        NGUICamera camera = uiCamera;
        if (camera != null)
            camera.enabled = s_Enabled && !s_TutorialLock && lockCount == 0;
    }
}
