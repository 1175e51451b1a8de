/*
 * Ranks guild members by max power and shows one page at a time in a fixed set of serialized rows.
 * Every clan add, remove or member-info event rebuilds the sorted list, then the viewer's rank
 * line, then the current page. That order matters because the last two read the freshly sorted
 * list. The previous and next buttons move the page within the list's bounds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Panel_GuildMemberPowerRank : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_PrePage;
    [SerializeField]
    private XUIButton m_NextPage;
    [SerializeField]
    private NGUILabel m_MyRankLab;
    [SerializeField]
    private NGUILabel m_MyScoreLab;
    [SerializeField]
    private NGUIDraggablePanel m_DragPanel;
    [SerializeField]
    List<GuildMemberPowerRankItem> m_List;

    /// <summary>
    /// Sorted copy of the clan member list, cleared and refilled on every rebuild.
    /// </summary>
    List<GuildMemberInfo> m_GuildMemberDataList = new List<GuildMemberInfo>();
    /// <summary>
    /// Page number, 1-based.
    /// </summary>
    int mStartPageIndex = 1;
    /// <summary>
    /// Members per page. The row offset uses this value, while the number of rows filled comes from
    /// m_List.Count.
    /// </summary>
    int mPageMax = 10;
    /// <summary>
    /// Set back to -1 on each rebuild and stays -1 until the viewer's NickName is found.
    /// </summary>
    int MyRank = -1;

    void Start()
    {
        Init();

        MenuObject.Instance.onClanRemoveMember += OnClanMemberUpdate;
        MenuObject.Instance.onClanNewMember += OnClanMemberUpdate;
        MenuObject.Instance.onClanMemberInfoUpdate += OnClanMemberInfoUpdate;
    }

    void OnDestroy()
    {
        MenuObject.Instance.onClanRemoveMember -= OnClanMemberUpdate;
        MenuObject.Instance.onClanNewMember -= OnClanMemberUpdate;
        MenuObject.Instance.onClanMemberInfoUpdate -= OnClanMemberInfoUpdate;
    }

    void Init()
    {
        InitDelegate();

        InitAllInfo();

        InitMyRankInfo();

        InitAllItem(mStartPageIndex);
    }

    void OnClanMemberUpdate(GuildMemberInfo member)
    {
        InitAllInfo();

        InitMyRankInfo();

        InitAllItem(mStartPageIndex);
    }

    void OnClanMemberInfoUpdate(long MemberId)
    {
        InitAllInfo();

        InitMyRankInfo();

        InitAllItem(mStartPageIndex);
    }

    void InitDelegate()
    {
        m_PrePage.AddClickDelegate(PrePageDelegate);
        m_NextPage.AddClickDelegate(NextPageDelegate);
    }

    void InitAllInfo()
    {
        m_GuildMemberDataList.Clear();
        foreach (KeyValuePair<long, GuildMemberInfo> pair in PlayerInfomation.Instance.Clan.MemberList)
        {
            m_GuildMemberDataList.Add(pair.Value);
        }        

        // Sorted by descending MemberMaxPower, with ties broken by name.
        m_GuildMemberDataList.Sort(SortPower);

        MyRank = -1;

        // The viewer is matched by nickname, not id. The loop does not break, so if names repeat,
        // the last match wins.
        for (int i = 0; i < m_GuildMemberDataList.Count; i++)
        {
            if (m_GuildMemberDataList[i].MemberName == PlayerInfomation.Instance.NickName)
            {
                MyRank = i + 1;
            }
        }
    }

    void InitMyRankInfo()
    {
        // When the viewer is not found, both labels keep their previous text.
        if (MyRank != -1)
        {
            m_MyRankLab.text = string.Format(StringLoc.Loc("tMyrank"), MyRank);
            m_MyScoreLab.text = string.Format(StringLoc.Loc("tGuildMemberPower"), m_GuildMemberDataList[MyRank - 1].MemberMaxPower);
            
        }
    }

    void InitAllItem(int mStartPageIndex)
    {
        if (mStartPageIndex < 1 && m_GuildMemberDataList.Count <= (mStartPageIndex - 1) * mPageMax) return;

        for (int i = 0, max = m_List.Count; i < max; ++i)
        {
            // Row i on page p shows list index (p-1)*mPageMax+i, with rank index+1. For example,
            // page 2, row 3 gives index 13 and rank 14.
            if ((mStartPageIndex - 1) * mPageMax + i < m_GuildMemberDataList.Count)
            {
                m_List[i].gameObject.SetActive(true);
                m_List[i].Set(m_GuildMemberDataList[(mStartPageIndex - 1) * mPageMax + i], (mStartPageIndex - 1) * mPageMax + i + 1);
            }
            else
            {
                m_List[i].gameObject.SetActive(false);
            }
        }

        // Scrolls back to the top after refilling.
        m_DragPanel.ResetPosition();
    }

    void CloseDelegate(GameObject gObj)
    {
        IBackDelegate();
    }

    void IBackDelegate()
    {
    }

    void PrePageDelegate(GameObject gObj)
    {
        mStartPageIndex--;
        // Clamps at the first page.
        mStartPageIndex = mStartPageIndex >= 1 ? mStartPageIndex : 1;
        InitAllItem(mStartPageIndex);
    }

    void NextPageDelegate(GameObject gObj)
    {
        mStartPageIndex++;
        // Advances only if the new page's first index is inside the list. With 25 members, page 3
        // starts at 20 < 25 and is kept; page 4 would start at 30, so it stays at 3.
        mStartPageIndex = m_GuildMemberDataList.Count > (mStartPageIndex - 1) * mPageMax ? mStartPageIndex : mStartPageIndex - 1;
        InitAllItem(mStartPageIndex);
    }

    int SortPower(GuildMemberInfo a, GuildMemberInfo b)
    {
        if (a.MemberMaxPower > b.MemberMaxPower)
            return -1;
        else if (a.MemberMaxPower == b.MemberMaxPower)
            return a.MemberName.CompareTo(b.MemberName);
        else if (a.MemberMaxPower < b.MemberMaxPower)
            return 1;

        return 0;
    }
}
