/*
 * A dialog showing one arena opponent's rank, name, win rate, guild, team power and deck cards.
 * Start only wires the close button, so Set must be called with the opponent's PlayerInfo before
 * the labels mean anything. Set stores that info and fills every field from it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_PVPOpponentDetails : MonoBehaviour
{
    #region Property
    [SerializeField]
    private NumItem m_RankNum;

    [SerializeField]
    private NGUILabel m_TeamePower;
    [SerializeField]
    private NGUILabel m_TeamName;
    [SerializeField]
    private NGUILabel m_TeamWin;
    [SerializeField]
    private NGUILabel m_TeamClan;
    [SerializeField]
    private XUIButton m_CloseBtn;  

    private PlayerInfo m_PvPOpponentInfo;
    [SerializeField]
    private List<TeamCardholder> m_OppEquipSlots = new List<TeamCardholder>();

    #endregion

    #region MonoBehaviour
    // Use this for initialization
    void Start()
    {
        Init();
    }

    /// <summary> 初始化 </summary>
    private void Init()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
    }
    #endregion

    #region CallBack Function
    private void CloseDelegate(GameObject tObj)
    {
        PanelManagerCtrl.DestroyDialog("PVPOpponentDetails_Dlg");
    }
    #endregion

    #region function
    public void Set(PlayerInfo OpponentInfo)
    {
        m_PvPOpponentInfo = OpponentInfo;
        InitInfo();
        InitRankInfo();
    }

    private void InitInfo()
    {
        m_TeamName.text = m_PvPOpponentInfo.Nickname;
        m_TeamWin.text = string.Format(StringLoc.Loc("tOpponentDetailWin"), m_PvPOpponentInfo.WinRate);
        InitGuildName();
        int tPower = InitTeamInfo();
        m_TeamePower.text = string.Format(StringLoc.Loc("UI_CardTeamPower"), tPower);

    }

    private void InitGuildName()
    {
        if (m_PvPOpponentInfo.Clan.Length != 0)
        {
            // An empty clan string means the opponent has no guild, and the placeholder text is
            // shown in grey.
            m_TeamClan.text = string.Format(StringLoc.Loc("tGuildN"), m_PvPOpponentInfo.Clan); ;
        }
        else
        {
            m_TeamClan.text = string.Format(StringLoc.Loc("tNoGuild"));
            m_TeamClan.color = Color.grey;
        }
    }    

    /// <summary>
    /// Every slot is cleared and hidden first, so slots left from an earlier opponent do not show.
    /// Deck entries then fill slots in the dictionary's iteration order, one slot per entry, and
    /// the returned power is the sum of their Power. The slot list therefore needs at least as many
    /// entries as the deck.
    /// </summary>
    private int InitTeamInfo()
    {
        int tPower = 0;
        for (int i = 0; i < m_OppEquipSlots.Count; i++)
        {
            m_OppEquipSlots[i].MakeEmpty();
            NGUITools.SetActive(m_OppEquipSlots[i].gameObject,false);
        }
        int temp = 0;
        foreach (var tPair in m_PvPOpponentInfo.Deck)
        {
            CardInfo tInfo = tPair.Value;
            tPower += tInfo.Power;
            m_OppEquipSlots[temp].Set(6, tInfo);
            NGUITools.SetActive(m_OppEquipSlots[temp].gameObject,true);
            // The leader is matched by deck key, not by the display slot it landed in.
            if (m_PvPOpponentInfo.LeaderSlot == tPair.Key)
            {
                m_OppEquipSlots[temp].SetLeader(true);
            }
            temp++;
        }
        return tPower;
    }

    private void InitRankInfo()
    {
        m_RankNum.Set(m_PvPOpponentInfo.PVPRank);
    }
    #endregion

}
