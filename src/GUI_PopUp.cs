using UnityEngine;

/// <summary>
/// The message popups (Popup_Dlg with OK and cancel, PopupS_Dlg with OK only, PopupAuto_Dlg whose
/// text is fixed). A button closes the popup and then reports which one it was to the callback.
/// </summary>
public class GUI_PopUp : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_ContentText;
    [SerializeField]
    private XUIButton m_OkBtn;
    [SerializeField]
    private NGUILabel m_OkText;
    [SerializeField]
    private XUIButton m_CancelBtn;
    [SerializeField]
    private NGUILabel m_CancelText;

    private PopUpEndEvent m_Callback;

    void Start()
    {
        m_OkBtn.AddClickDelegate(OkDelegate);
        m_CancelBtn.AddClickDelegate(CancelDelegate);
    }

    public void SetContentText(string text)
    {
        m_ContentText.text = text;
    }

    public void SetOkText(string text)
    {
        m_OkText.text = text;
    }

    public void SetCancelText(string text)
    {
        m_CancelText.text = text;
    }

    /// <summary>
    /// The popup is reused from the dialog pool, so each Show replaces the earlier callback.
    /// </summary>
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

    /// <summary>
    /// Closes before calling back, so a callback that opens the same popup again keeps it open.
    /// </summary>
    private void Close(PopupEndResult res)
    {
        PopUpEndEvent callback = m_Callback;
        m_Callback = null;
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        if (callback != null)
        {
            callback(res);
        }
    }
}
