using UnityEngine;

/// <summary>
/// A confirm popup that answers itself (PopupWait_Dlg): the cancel button counts the seconds down,
/// and when they run out the popup closes as if cancel had been pressed.
/// </summary>
public class GUI_PopUpWait : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_ContentText;
    [SerializeField]
    private XUIButton m_OkBtn;
    [SerializeField]
    private XUIButton m_CancelBtn;
    [SerializeField]
    private NGUILabel m_CancelText;

    private PopUpEndEvent m_Callback;
    private string m_CancelFormat = string.Empty;
    private float m_EndTime;
    private bool m_Counting;

    void Start()
    {
        m_OkBtn.AddClickDelegate(OkDelegate);
        m_CancelBtn.AddClickDelegate(CancelDelegate);
    }

    void Update()
    {
        if (!m_Counting)
        {
            return;
        }
        float left = m_EndTime - Time.realtimeSinceStartup;
        if (left <= 0)
        {
            Close(PopupEndResult.Cancel);
            return;
        }
        m_CancelText.text = string.Format("{0} ({1})", m_CancelFormat, (int)System.Math.Ceiling(left));
    }

    public void SetContentText(string text)
    {
        m_ContentText.text = text;
    }

    public void SetCancelText(string text)
    {
        m_CancelText.text = text;
    }

    /// <summary>
    /// Starts the countdown of timeout seconds, shown after the cancel text.
    /// </summary>
    public void Set(string cancelText, int timeout)
    {
        m_CancelFormat = cancelText;
        m_EndTime = Time.realtimeSinceStartup + timeout;
        m_Counting = true;
    }

    public void Show(PopUpEndEvent fun)
    {
        m_Callback = fun;
    }

    private void OkDelegate(GameObject obj)
    {
        Close(PopupEndResult.OK);
    }

    private void CancelDelegate(GameObject obj)
    {
        Close(PopupEndResult.Cancel);
    }

    private void Close(PopupEndResult res)
    {
        m_Counting = false;
        PopUpEndEvent callback = m_Callback;
        m_Callback = null;
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        if (callback != null)
        {
            callback(res);
        }
    }
}
