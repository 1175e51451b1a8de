using UnityEngine;

/// <summary>
/// A friend request waiting for an answer: the player and the accept and refuse buttons
/// (AcceptFriend, RefuseFriend). The list drops the row when the reply removes the applicant.
/// </summary>
public class FriendApplyItem : PlayerInfoItem
{
    [SerializeField]
    private XUIButton m_AcceptBtn;
    [SerializeField]
    private XUIButton m_RefuseBtn;

    void Start()
    {
        m_AcceptBtn.AddClickDelegate(AcceptDelegate);
        m_RefuseBtn.AddClickDelegate(RefuseDelegate);
    }

    private void AcceptDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.AcceptFriend(Info.Account));
    }

    private void RefuseDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RefuseFriend(Info.Account));
    }
}
