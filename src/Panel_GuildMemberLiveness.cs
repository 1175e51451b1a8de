/*
 * Pages through guild members ranked by daily liveness, ten ranks per page, filling a fixed list
 * of row views and two labels with the player's own rank and liveness. Start runs the setup once:
 * it hooks the buttons, copies and sorts the members, finds the player's rank and then fills the
 * first page. No member events are hooked, so the ranking reflects the member data as of Start,
 * and afterwards only the page changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_GuildMemberLiveness : MonoBehaviour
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
    private List<GuildMemberLivenessRankItem> m_List;

    private List<GuildMemberInfo> m_GuildMemberDataList = new List<GuildMemberInfo>();
    private int mStartPageIndex = 1;
    private int mPageMax = 10;

    /// <summary>
    /// The player's 1-based rank. It stays -1, leaving both labels unchanged, when no member name
    /// equals the nickname.
    /// </summary>
    private int MyRank = -1;
	// Use this for initialization
	void Start () 
    {
        Init();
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

        //排序 : 按活跃度排序
        m_GuildMemberDataList.Sort(SortLiveness);


        //获得自己的排名
        for (int i = 0; i < m_GuildMemberDataList.Count; i++)
        {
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
            // Shows the player's daily liveness from the sorted entry at index MyRank - 1.
            m_MyScoreLab.text = m_GuildMemberDataList[MyRank - 1].MemberDailyLiveness.ToString();
        }
    }

    private void InitAllItem(int mStartPageIndex)
    {
        if (mStartPageIndex < 1 && m_GuildMemberDataList.Count <= (mStartPageIndex - 1) * mPageMax)
            return;
        for (int i = 0, max = m_List.Count; i < max; i++)
        {
            // The page offset is (page - 1) * mPageMax; on page 3, row 0 shows entry 20 as rank
            // 21. Rows beyond the end of the list are hidden.
            if ((mStartPageIndex - 1) * mPageMax + i < m_GuildMemberDataList.Count)
            {
                m_List[i].gameObject.SetActive(true);
                m_List[i].Set(m_GuildMemberDataList[((mStartPageIndex-1) * mPageMax) + i],((mStartPageIndex-1) * mPageMax)+i+1);
            }
            else
            {
                m_List[i].gameObject.SetActive(false);
            }
        }
        m_DragPanel.ResetPosition();
    }

    private void PrePageDelegate(GameObject gObj)
    {
        mStartPageIndex--;
        // The page is clamped at 1, so pressing previous on the first page just refills page 1 and
        // resets the scroll position.
        mStartPageIndex = mStartPageIndex >= 1 ? mStartPageIndex : 1;
        InitAllItem(mStartPageIndex);
    }

    private void NextPageDelegate(GameObject gObj)
    {
        mStartPageIndex++;
        // A step forward is reverted when the new page would start at or past the end of the list.
        // With exactly 20 members, page 3 would start at entry 20, so the view stays on page 2.
        mStartPageIndex = m_GuildMemberDataList.Count > (mStartPageIndex - 1) * mPageMax ? mStartPageIndex : mStartPageIndex - 1;
        InitAllItem(mStartPageIndex);
    }


    //根据活跃度排序：
    private int SortLiveness(GuildMemberInfo a,GuildMemberInfo b)
    {
        // Highest daily liveness comes first; ties fall back to ascending name comparison.
        if (a.MemberDailyLiveness > b.MemberDailyLiveness)
        {
            return -1;
        }
        else if (a.MemberDailyLiveness == b.MemberDailyLiveness)
        {
            return a.MemberName.CompareTo(b.MemberName);
        }
        else if(a.MemberDailyLiveness <b.MemberDailyLiveness)
        {
            return 1;
        }
        return 0;
    }
}
