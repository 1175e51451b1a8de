using UnityEngine;

/// <summary>
/// The wait overlay (Wait_Dlg) shown while a request is out. The reply handler hides it through
/// PanelManagerCtrl.HideWait; if none comes within the timeout it hides itself and tells the
/// callback with Cancel.
/// </summary>
public class GUI_Wait : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_Text;

    private PopUpEndEvent m_Callback;
    private float m_EndTime;
    private bool m_Waiting;

    void Update()
    {
        if (m_Waiting && Time.realtimeSinceStartup >= m_EndTime)
        {
            m_Waiting = false;
            PopUpEndEvent callback = m_Callback;
            m_Callback = null;
            PanelManagerCtrl.HideWait();
            if (callback != null)
            {
                callback(PopupEndResult.Cancel);
            }
        }
    }

    void OnDisable()
    {
        // A pooled overlay that was hidden by HideWait must not time out later.
        m_Waiting = false;
        m_Callback = null;
    }

    /// <summary>
    /// The overlay is reused from the dialog pool, so each Set restarts the timeout.
    /// </summary>
    public void Set(string text, int timeout, PopUpEndEvent fun)
    {
        m_Text.text = text;
        m_Callback = fun;
        m_EndTime = Time.realtimeSinceStartup + timeout;
        m_Waiting = true;
    }
}
