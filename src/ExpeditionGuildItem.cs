/*
 * Base view for a guild expedition task, built from ExpeditionGuildRewardData. Set stores the ID
 * and InitInfo draws stars, the finish time and then the reward and extra hooks, which subclasses
 * override. If the ID has no data, nothing is redrawn and m_ExpeditionData keeps its earlier
 * value.
 */
using UnityEngine;

using System.Collections.Generic;

public class ExpeditionGuildItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_ExpeditionName;
    [SerializeField]
    private List<GameObject> m_StarList;
    [SerializeField]
    protected NGUILabel m_FinishedTime;
    [SerializeField]
    protected List<BagShowItem> m_PlayerRewardList;
    [SerializeField]
    protected List<BagShowItem> m_GuildRewardList;
    private int m_ID;
    private int m_ResetTime;
	private string PlayerName = "%player%";

    public ExpeditionGuildRewardData m_ExpeditionData
    {
        get;
        private set;
    }

    void Start()
    {
        Init();
    }

    protected virtual void Init()
    {
        
    }

    public virtual void Set(int pID)
    {
        m_ID = pID;
        InitInfo();
    }

    private void InitInfo()
    {
        // An unknown ID leaves every label and reward slot as it was.
        if (!DataManager.Instance.ExpeditionGuildRewardData.ContainsKey(m_ID))
        {
            return;
        }
        m_ExpeditionData = DataManager.Instance.ExpeditionGuildRewardData[m_ID];
        InitStar(m_ExpeditionData.Star);
        // The finish time passed on is lastTime plus 1 plus the current system time cast to int.
        InitResetTime(m_ExpeditionData.lastTime + 1 + (int)SyncTime.GetSystemTimeLong());
        InitGuildReward();
        InitPlayerReward();
        InitOtherInfo();
    }

    private void InitResetTime(int pFinishedTime)
    {
        if (m_FinishedTime != null)
        {
            m_FinishedTime.text = string.Format(StringLoc.Loc("tFinishIn01"),PlayerInfoDataTool.LeftTime03(pFinishedTime));
        }
    }

    private void InitStar(int pStarNum)
    {
        for (int i = 0; i < m_StarList.Count; ++i)
        {
            // Activates the first pStarNum stars; with 3 stars and 5 objects, stars 0 to 2 show.
            NGUITools.SetActive(m_StarList[i], i < pStarNum);
        }
    }

    protected virtual void InitPlayerReward()
    {
    }

    protected virtual void InitGuildReward()
    {
    }

    protected virtual void InitOtherInfo()
    {
    }

    public int GetStart()
    {
        // Returns 0 before any data has been loaded.
        if (m_ExpeditionData == null)
        {
            return 0;
        }

        return m_ExpeditionData.Star;
    }
}
