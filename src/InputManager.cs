using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The back key. Screens register a handler while they are open; the back key calls the newest
/// one, or the newest registered for the tutorial while a tutorial dialog is open. Nothing is
/// called while the UI camera is locked.
/// </summary>
public class InputManager : MonoBehaviour
{
    public delegate void voidDelegate();

    public static InputManager Instance = null;

    private readonly List<voidDelegate> m_Handlers = new List<voidDelegate>();

    private readonly List<voidDelegate> m_TutorialHandlers = new List<voidDelegate>();

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(this);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    void Update()
    {
        if (!Input.GetKeyDown(KeyCode.Escape) || CameraTool.lockCount != 0)
            return;

        List<voidDelegate> handlers = TutorialManager.Instance.StateFlag != Tutorial_State_Type.Tutorial_Dlg_None ? m_TutorialHandlers : m_Handlers;
        if (handlers.Count > 0)
            handlers[handlers.Count - 1]();
    }

    public void Register(voidDelegate handler)
    {
        m_Handlers.Add(handler);
    }

    public void UnRegister(voidDelegate handler)
    {
        remove(m_Handlers, handler);
    }

    public void RegisterForTutorial(voidDelegate handler)
    {
        m_TutorialHandlers.Add(handler);
    }

    public void UnRegisterForTutorial(voidDelegate handler)
    {
        remove(m_TutorialHandlers, handler);
    }

    // The newest registration of handler goes, so a handler registered twice unwinds in order.
    private static void remove(List<voidDelegate> handlers, voidDelegate handler)
    {
        int i = handlers.LastIndexOf(handler);
        if (i >= 0)
            handlers.RemoveAt(i);
    }
}
