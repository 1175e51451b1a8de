using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A mine of the player's own list (Panel_Mine). Besides what MineSimpleInfoItem shows, an expired
/// mine offers to collect what it produced, and a valid mine of the player's own with a helper
/// slot (type 1) offers to invite guild members to help.
/// </summary>
public class MineInfoItem : MineSimpleInfoItem
{
    [SerializeField]
    private XUIButton m_GetResourcesBtn;

    [SerializeField]
    private XUIButton m_InviteBtn;

    protected override void InitChild()
    {
        if (m_GetResourcesBtn != null)
        {
            m_GetResourcesBtn.AddClickDelegate(GetResourcesDelegate);
        }
        if (m_InviteBtn != null)
        {
            m_InviteBtn.AddClickDelegate(InviteDelegate);
        }
    }

    protected override void InitChildInfo()
    {
        bool valid = PlayerInfoDataTool.isMineValild(m_Info);
        if (m_GetResourcesBtn != null)
        {
            NGUITools.SetActive(m_GetResourcesBtn.gameObject, !valid);
        }
        if (m_InviteBtn != null)
        {
            bool own = m_Info.mineOwnerNick == PlayerInfomation.Instance.NickName;
            NGUITools.SetActive(m_InviteBtn.gameObject, valid && own && m_Info.mineType.Get() == 1);
        }
    }

    /// <summary>
    /// The reply (getMineResources result) closes the wait, gives up the mine and removes it.
    /// </summary>
    void GetResourcesDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.getMineResources(m_Info.mineID));
    }

    void InviteDelegate(GameObject gObj)
    {
        if (PlayerInfomation.Instance.Clan == null)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tNoGuild"), null);
            return;
        }
        PanelManagerCtrl.ShowDialog("MineInvitation_Dlg");
        Panel_MineInvitation tPanel = PanelManagerCtrl.GetDialogComponent<Panel_MineInvitation>("MineInvitation_Dlg");
        tPanel.Set(new List<GuildMemberInfo>(PlayerInfomation.Instance.Clan.MemberList.Values));
        tPanel.onOkDelegate += OnInvite;
    }

    void OnInvite(List<string> tSelectName)
    {
        if (tSelectName.Count == 0)
        {
            return;
        }
        vectorString tNames = new vectorString();
        foreach (string name in tSelectName)
        {
            tNames.Add(name);
        }
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.inviteSharingMineHole(m_Info.mineID, tNames));
    }
}
