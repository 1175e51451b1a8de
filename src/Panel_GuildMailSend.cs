/*
 * Lets a guild member write one message and send it to the whole guild. The send button checks
 * that the label holds non-blank text and asks for confirmation, and the request is sent only if
 * the player answers Ok. The dialog closes itself when the success event or the clan-quit event
 * fires, or when cancel is pressed.
 */
using UnityEngine;

public class Panel_GuildMailSend : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_ContentInput;

    [SerializeField]
    private XUIButton m_SendBtn;
    [SerializeField]
    private XUIButton m_CancelBtn;

    /// <summary>
    /// Events are hooked in Start and unhooked only in OnDestroy, so the dialog reacts to them for
    /// its whole life, even while inactive.
    /// </summary>
    private void Start()
    {
        MenuObject.Instance.OnGuildSendMailToAllsucceed += On_GuildSendMailToAllsucceed;
        MenuObject.Instance.onClanQuit += On_GuildSendMailToAllsucceed;
        Init();
    }

    private void OnDestroy()
    {
        MenuObject.Instance.OnGuildSendMailToAllsucceed -= On_GuildSendMailToAllsucceed;
        MenuObject.Instance.onClanQuit -= On_GuildSendMailToAllsucceed;
    }

    private void Init()
    {
        m_SendBtn.AddClickDelegate(OnSendClick);
        m_CancelBtn.AddClickDelegate(ClosePanel);
    }

    private void OnSendClick(GameObject tObject)
    {
        // Whitespace-only text such as "   " trims to length 0 and is refused with a popup instead
        // of a confirmation.
        if (m_ContentInput.text == null || m_ContentInput.text.Trim().Length <= 0)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tMailContentEmpty"));
            return;
        }

        PanelManagerCtrl.ShowConfirm(StringLoc.Loc("tSureSendTitle"), OnSendMail);
    }

    private void OnSendMail(PopupEndResult result)
    {
        if (result == PopupEndResult.Ok)
        {
            RequestSendMail();
        }
    }

    private void RequestSendMail()
    {
        string MailContent = m_ContentInput.text;
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
                    ProtocolGame_SendRequest.Guild_SendMailToAll(MailContent));
    }

    private void On_GuildSendMailToAllsucceed()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    private void ClosePanel(GameObject tObject)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

}
