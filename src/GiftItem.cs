using System;
using UnityEngine;

/// <summary>
/// A timed online gift: its reward, the online time it still needs (counted down from when the gift
/// list arrived, Panel_TimeGift.GiftTime), and the claim button (GetDayOnlineReward), enabled once
/// the server marks the gift due. A claimed gift shows the claimed mark.
/// </summary>
public class GiftItem : MonoBehaviour
{
    [SerializeField]
    private BagShowItem m_BagShowItem;
    [SerializeField]
    private NGUILabel m_TimeLab;
    [SerializeField]
    private XUIButton m_GetBtn;
    [SerializeField]
    private GameObject m_ReceivedObj;

    private SOnlineOneRewardInfo m_Info;

    void Start()
    {
        m_GetBtn.AddClickDelegate(GetDelegate);
    }

    void Update()
    {
        if (m_Info != null)
        {
            UpdateState();
        }
    }

    public void Set(SOnlineOneRewardInfo info)
    {
        m_Info = info;
        int id = info.OnlineOneRewardInfoSimple.ID;
        if (DataManager.Instance.OnLineRewardData.ContainsKey(id))
        {
            OnLineRewardData data = DataManager.Instance.OnLineRewardData[id];
            m_BagShowItem.Set(data.RewardID, data.RewardNum);
        }
        UpdateState();
    }

    public SOnlineOneRewardInfo GetSOnlineOneRewardInfo()
    {
        return m_Info;
    }

    private void UpdateState()
    {
        SOnlineOneRewardInfoSimple simple = m_Info.OnlineOneRewardInfoSimple;
        NGUITools.SetActive(m_ReceivedObj, simple.getflag);
        NGUITools.SetActive(m_GetBtn.gameObject, !simple.getflag);
        // The server decides when a gift is due (finishflag); the countdown only shows the wait.
        m_GetBtn.isEnabled = simple.finishflag && !simple.getflag;
        TimeSpan left = LeftTime();
        if (simple.finishflag || simple.getflag || left < TimeSpan.Zero)
        {
            left = TimeSpan.Zero;
        }
        m_TimeLab.text = simple.finishflag || simple.getflag ? string.Empty : string.Format("{0:00}:{1:00}", (int)left.TotalMinutes, left.Seconds);
    }

    /// <summary>
    /// The gift's minutes counted from when the gift list arrived; zero or less once they are over.
    /// </summary>
    private TimeSpan LeftTime()
    {
        int id = m_Info.OnlineOneRewardInfoSimple.ID;
        if (!DataManager.Instance.OnLineRewardData.ContainsKey(id))
        {
            return TimeSpan.Zero;
        }
        DateTime due = Panel_TimeGift.GiftTime.AddMinutes(DataManager.Instance.OnLineRewardData[id].Minutes);
        return due - DateTime.UtcNow;
    }

    private void GetDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetDayOnlineReward(m_Info.OnlineOneRewardInfoSimple.ID));
    }
}
