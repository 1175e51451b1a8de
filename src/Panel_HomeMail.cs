/*
 * Rebuilds its rows from PlayerInfomation.Instance.Mails on start and on every onMailUpdate, and
 * registers ClosePanel with InputManager; both hooks are removed in OnDestroy. Open looks the mail
 * up by ID, sends OpenMail only the first time, then swaps this dialog for the detail dialog.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The mail box (HomeMail_Dlg): one row per mail, newest first. Opening a row marks the mail read
/// (OpenMail) and shows it in MailDetail_Dlg, which comes back here; the write button opens
/// MailSend_Dlg.
/// </summary>
public class Panel_HomeMail : MonoBehaviour
{
    [SerializeField]
    private GameObject m_ItemPrefab;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private XUIButton m_WriteBtn;
    [SerializeField]
    private XUIButton m_CloseBtn;

    private List<MailListItem> m_Items = new List<MailListItem>();

    void Start()
    {
        m_WriteBtn.AddClickDelegate(WriteDelegate);
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        MenuObject.Instance.onMailUpdate += Init;
        InputManager.Instance.Register(ClosePanel);
        Init();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onMailUpdate -= Init;
        InputManager.Instance.UnRegister(ClosePanel);
    }

    void Init()
    {
        foreach (MailListItem item in m_Items)
        {
            // Destroy takes effect only at the end of the frame, so each old row is detached first
            // to keep it out of the grid's children when Reposition runs below.
            item.transform.parent = null;
            Destroy(item.gameObject);
        }
        m_Items.Clear();
        List<SMailInfo> mails = new List<SMailInfo>(PlayerInfomation.Instance.Mails.Values);
        // Descending by id: ids 5, 9 and 7 end up as 9, 7, 5.
        mails.Sort((a, b) => b.id.CompareTo(a.id));
        for (int i = 0; i < mails.Count; i++)
        {
            GameObject obj = NGUITools.AddChild(m_Grid.gameObject, m_ItemPrefab);
            // Three-digit padding keeps names in order: i = 7 gives Item007, while i = 1000 gives
            // Item1000.
            obj.name = string.Format("Item{0:000}", i);
            MailListItem item = obj.GetComponent<MailListItem>();
            item.Set(mails[i]);
            m_Items.Add(item);
        }
        m_Grid.Reposition();
    }

    public void Open(long mailID)
    {
        SMailInfo mail = PlayerInfomation.Instance.Mails[mailID];
        // Because state becomes 1 before the request is sent, opening the same mail again sends
        // nothing more.
        if (mail.state.Get() == 0)
        {
            mail.state = new EMailState(1);
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.OpenMail(mailID));
            MenuObject.Instance.On_OpenMail();
        }
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        PanelManagerCtrl.ShowDialog("MailDetail_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_MailDetail>("MailDetail_Dlg").Set(mailID);
    }

    void WriteDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowDialog("MailSend_Dlg");
    }

    void CloseDelegate(GameObject obj)
    {
        ClosePanel();
    }

    void ClosePanel()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
