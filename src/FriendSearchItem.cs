/*
 * Search-result row for a player: it reuses the base info row, adds a guild-name line, and wires
 * the add button so a click sends a friend application for the shown player and shows the wait
 * indicator.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendSearchItem :FriendHomeInfoItem{

    [SerializeField]
    XUIButton m_AddBtn;

    [SerializeField]
    NGUILabel m_GuildName;

    void Start()
    {
        m_AddBtn.AddClickDelegate(AddDelegate);

    }

    public override void Set (PlayerInfo info)
    {
        base.Set(info);

        // An empty clan string counts as having no guild. In that case the text comes from the
        // tNoGuild key and the label is drawn grey.
        if (info.Clan.Length != 0)
        {
            m_GuildName.text = string.Format(StringLoc.Loc("tGuildN"), info.Clan);
        }
        else
        {
            m_GuildName.text = string.Format(StringLoc.Loc("tNoGuild"));
            m_GuildName.color = Color.grey;
        }

        m_GuildName.FitLabel();
    }

    void AddDelegate(GameObject obj)
    {
        // Info is the value stored by base.Set, so Set must run before the button can send a
        // meaningful request.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ApplyFriend(Info.Nickname));
        PanelManagerCtrl.ShowWait();
    }
}
