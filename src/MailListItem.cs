using UnityEngine;

/// <summary>A mail in the mail box: its title, who sent it, and a mark while unread; a click opens it.</summary>
public class MailListItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_TitleLabel;
    [SerializeField]
    private NGUILabel m_SenderLabel;
    [SerializeField]
    private GameObject m_NewObj;
    [SerializeField]
    private XUIButton m_OpenBtn;

    private SMailInfo m_MailInfo;

    void Start()
    {
        m_OpenBtn.AddClickDelegate(OpenDelegate);
    }

    public void Set(SMailInfo mail)
    {
        m_MailInfo = mail;
        m_TitleLabel.text = PlayerInfoDataTool.GetMailTitle(mail);
        m_SenderLabel.text = mail.type.Get() == 0 ? PlayerInfoDataTool.GetSystemFrom(mail) : mail.senderName;
        NGUITools.SetActive(m_NewObj, mail.state.Get() == 0);
    }

    void OpenDelegate(GameObject obj)
    {
        PanelManagerCtrl.GetDialogComponent<Panel_HomeMail>("HomeMail_Dlg").Open(m_MailInfo.id);
    }
}
