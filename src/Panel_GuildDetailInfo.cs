/*
 * Dialog showing one guild from a GuildInfo: name, badge, member count against the level's
 * capacity, level and introduction. Set fills the labels. The join button sends a join request,
 * shows the wait indicator and closes the dialog.
 */
using System.Collections.Generic;
using UnityEngine;

public class Panel_GuildDetailInfo : MonoBehaviour {


    [SerializeField]
    private NGUILabel m_NameText;
    [SerializeField]
    private NGUILabel m_MemberNumText;
    [SerializeField]
    private NGUILabel m_RequireText;
    [SerializeField]
    private NGUILabel m_LevelText;
    [SerializeField]
    private NGUILabel m_IntroText;
    [SerializeField]
    private NGUILabel m_LeaderName;
    [SerializeField]
    private XUIButton m_JoinBtn;
    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private GuildBadgeItem m_GuildBadgeItem;

    /// <summary>
    /// Kept so joinDelegate can send this guild's ID.
    /// </summary>
    private GuildInfo m_Info;

    // Use this for initialization
	void Start () 
    {
        m_JoinBtn.AddClickDelegate(joinDelegate);
        m_CloseBtn.AddClickDelegate(CloseBtnDelegate);
	}

    public void Set(GuildInfo info)
    {
        m_Info = info;
        m_NameText.text = info.GuildName;
        m_GuildBadgeItem.Set(info.GuildBadge);
        ClanData cData = null;
        // Capacity comes from the first ClanData row whose Level equals the guild's level; such a
        // row must exist, because cData is used without a check.
        foreach (KeyValuePair<int, ClanData> item in DataManager.Instance.ClanData)
        {
            if (item.Value.Level == info.GuildLevel)
            {
                cData = item.Value;
                break;
            }
        }
        m_MemberNumText.text = string.Format("{0}/{1}", info.GuildMumberCount, cData.Member);

        // A full guild cannot be joined: 20 members against a capacity of 20 disables the button.
        if ((uint)info.GuildMumberCount >= cData.Member)
        {
            m_JoinBtn.isEnabled = false;
        }
        else
        {
            m_JoinBtn.isEnabled = true;
        }

        m_LevelText.text = info.GuildLevel.ToString();
        // An empty description is replaced by the localized default introduction.
        if (info.GuildDescription == string.Empty)
        {
            m_IntroText.text = string.Format(StringLoc.Loc("tClanDefaultIntro"));
        }
        else
        {
            m_IntroText.text = info.GuildDescription;
        }
    }

    void joinDelegate(GameObject obj)
    {
         CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildJoinRequest(m_Info.GuildId));
         PanelManagerCtrl.ShowWait();
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    void CloseBtnDelegate(GameObject obj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
