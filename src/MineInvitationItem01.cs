using UnityEngine;

/// <summary>
/// A request from another player to help at their mine (Panel_MineLookInfo); tapping it asks the
/// server about the inviter's mine and opens the invitation, where the player answers.
/// </summary>
public class MineInvitationItem01 : MonoBehaviour
{
    [SerializeField]
    private MineHoleInviteInfoItem m_InviteInfo;

    [SerializeField]
    private XUIButton m_LookBtn;

    /// <summary>
    /// The separator line under the row; the list hides it on its last row.
    /// </summary>
    [SerializeField]
    private GameObject m_LineObj;

    public MineHoleInviteInfo Info { get; private set; }

    void Start()
    {
        m_LookBtn.AddClickDelegate(LookDelegate);
    }

    public void Set(MineHoleInviteInfo pInfo)
    {
        Info = pInfo;
        m_InviteInfo.Set(pInfo);
    }

    public void HideObj()
    {
        if (m_LineObj != null)
        {
            NGUITools.SetActive(m_LineObj, false);
        }
    }

    void LookDelegate(GameObject gObj)
    {
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestMineInviterdetails(Info.ID, Info.inviteAccount));
        // The list dialog moves off screen while the invitation is open; going back shows it again.
        PanelManagerCtrl.GetDialogComponent<Panel_MineLookInfo>("MineLookInfo_Dlg").hidePanel(false);
        PanelManagerCtrl.BringIn("MineDetialInfoOther_Panel", SwitchType.None);
        PanelManagerCtrl.GetPanelComponent<Panel_MineDetialInfoOther>("MineDetialInfoOther_Panel").Set(Info);
    }
}
