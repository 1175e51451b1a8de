using UnityEngine;

/// <summary>
/// A friend in the friend list: the player, a mark when the friend has sent energy that waits to be
/// taken, and a delete button (DeleteFriend, after a confirm). The list's "get all" and "send all"
/// buttons read GetGiftState.
/// </summary>
public class FriendInfoItem : FriendHomeInfoItem
{
    [SerializeField]
    private GameObject m_GiftObj;
    [SerializeField]
    private XUIButton m_DeleteBtn;

    void Start()
    {
        m_DeleteBtn.AddClickDelegate(DeleteDelegate);
    }

    public override void Set(PlayerInfo info)
    {
        base.Set(info);
        NGUITools.SetActive(m_GiftObj, GetGiftState() == GuildGiftState.CanRecieve);
    }

    public PlayerInfo GetPlayInfo()
    {
        return Info;
    }

    /// <summary>
    /// 1 (GuildGiftState.CanRecieve) while the friend's energy waits to be taken, otherwise 2: energy
    /// can be sent.
    /// </summary>
    public int GetGiftState()
    {
        return PlayerInfoDataTool.HaveFriendReve(Info) ? GuildGiftState.CanRecieve : GuildGiftState.Sended;
    }

    private void DeleteDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("cDeleteFriend"), Info.Nickname), OnDeleteConfirm);
    }

    private void OnDeleteConfirm(PopupEndResult res)
    {
        if (res == PopupEndResult.OK)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.DeleteFriend(Info.Account));
        }
    }
}
