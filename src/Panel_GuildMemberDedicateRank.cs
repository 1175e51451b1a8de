/*
 * Pages through guild members ranked by total contribution, ten ranks per page, in a fixed list of
 * row views, with the player's own rank and score in two labels. InitAllInfo copies and sorts the
 * members and finds the player's rank, InitMyRankInfo fills the labels from that rank, and
 * InitAllItem fills the rows for the current page, so they must run in that order. Member add,
 * remove and info events rerun the three steps and stay on the current page.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_GuildMemberDedicateRank : MonoBehaviour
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
    private List<GuildMemberDedicateRankItem> m_List;

    private List<GuildMemberInfo> m_GuildMemberDataList = new List<GuildMemberInfo>();
    /// <summary>
    /// Current page, counted from 1.
    /// </summary>
    private int mStartPageIndex = 1;
    private int mPageMax = 10;

    /// <summary>
    /// The player's 1-based position in the sorted list. It is -1 until a member name equals the
    /// player's nickname, and while it is -1 the labels are left untouched.
    /// </summary>
    private int MyRank = -1;
	// Use this for initialization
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

    //初始化
    private void Init()
    {
        InitDelegate();
        InitAllInfo();
        InitMyRankInfo();
        InitAllItem(mStartPageIndex);
    }

    private void InitDelegate()
    {
        m_PrePage.AddClickDelegate(PrePageDelegate);
        m_NextPage.AddClickDelegate(NextPageDelegate);
    }

    private void InitAllInfo()
    {
        //数据清空
        m_GuildMemberDataList.Clear();

        //数据拷贝
        foreach (KeyValuePair<long, GuildMemberInfo> mem in PlayerInfomation.Instance.Clan.MemberList)
        {
            m_GuildMemberDataList.Add(mem.Value);
        }

        //排序 : 按贡献排序
        m_GuildMemberDataList.Sort(SortDedicate);


        //获得自己的排名
        for (int i = 0; i < m_GuildMemberDataList.Count; i++)
        {
            // The loop does not stop at a match, so if several members share the nickname, the
            // last one sets the rank.
            if (m_GuildMemberDataList[i].MemberName == PlayerInfomation.Instance.NickName)
            {
                MyRank = i + 1;
            }
        }
    }

    private void InitMyRankInfo()
    {
        if (MyRank != -1)
        {
            m_MyRankLab.text = string.Format(StringLoc.Loc("tMyrank"), MyRank);
            // MyRank is 1-based, so the player's entry sits at index MyRank - 1.
            m_MyScoreLab.text = m_GuildMemberDataList[MyRank - 1].MemberDedicateAll.ToString();
        }
    }

    private void InitAllItem(int mStartPageIndex)
    {
        if (mStartPageIndex < 1 && m_GuildMemberDataList.Count <= (mStartPageIndex - 1) * mPageMax)
            return;
        // Row i on page p shows the entry at (p - 1) * mPageMax + i, ranked one higher; on page 2,
        // row 3 shows entry 13 as rank 14. Rows past the end of the list are hidden.
        for (int i = 0, max = m_List.Count; i < max; i++)
        {
            if ((mStartPageIndex - 1) * mPageMax + i < m_GuildMemberDataList.Count)
            {
                m_List[i].gameObject.SetActive(true);
                m_List[i].Set(m_GuildMemberDataList[((mStartPageIndex - 1) * mPageMax) + i], ((mStartPageIndex - 1) * mPageMax) + i + 1);
            }
            else
            {
                m_List[i].gameObject.SetActive(false);
            }
        }
        m_DragPanel.ResetPosition();
    }

    //公会成员列表里 更新某个成员时 
    private void OnClanMemberUpdate(GuildMemberInfo member)
    {
        //初始化
        InitAllInfo();
        InitMyRankInfo();
        InitAllItem(mStartPageIndex);
    }

    //个人成员信息更新时
    private void OnClanMemberInfoUpdate(long MemberId)
    {
        InitAllInfo();
        InitMyRankInfo();
        InitAllItem(mStartPageIndex);
    }
    
    private void PrePageDelegate(GameObject gObj)
    {
        mStartPageIndex--;
        mStartPageIndex = mStartPageIndex >= 1 ? mStartPageIndex : 1;
        InitAllItem(mStartPageIndex);
    }

    private void NextPageDelegate(GameObject gObj)
    {
        mStartPageIndex++;
        // The step forward is undone when the new page would start at or past the end. With 25
        // members, page 3 starts at entry 20 and is kept, while page 4 would start at 30, so the
        // view stays on page 3.
        mStartPageIndex = m_GuildMemberDataList.Count > (mStartPageIndex - 1) * mPageMax ? mStartPageIndex : mStartPageIndex - 1;
        InitAllItem(mStartPageIndex);
    }


    //根据贡献排序：
    private int SortDedicate(GuildMemberInfo a, GuildMemberInfo b)
    {
        // Higher total contribution ranks first; equal totals are ordered by name.
        if (a.MemberDedicateAll > b.MemberDedicateAll)
        {
            return -1;
        }
        else if (a.MemberDedicateAll == b.MemberDedicateAll)
        {
            return a.MemberName.CompareTo(b.MemberName);
        }
        else if (a.MemberDedicateAll < b.MemberDedicateAll)
        {
            return 1;
        }
        return 0;
    }
}
