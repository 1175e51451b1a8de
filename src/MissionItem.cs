using UnityEngine;

/// <summary>
/// One daily mission: its text, progress and a claim button once it is complete; a committed
/// mission shows as done.
/// </summary>
public class MissionItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_NameLabel;

    [SerializeField]
    private NGUILabel m_ProgressLabel;

    [SerializeField]
    private XUIButton m_GetBtn;

    [SerializeField]
    private GameObject m_DoneObj;

    /// <summary>
    /// What TestPosition hides while the row is scrolled out of the visible band.
    /// </summary>
    [SerializeField]
    private GameObject m_Content;

    private SDailyMissionTrackInfo m_Info;

    void Start()
    {
        m_GetBtn.AddClickDelegate(GetDelegate);
    }

    public void Set(SDailyMissionTrackInfo pInfo)
    {
        m_Info = pInfo;
        if (DataManager.Instance.DayMissionData.ContainsKey(pInfo.missionId))
        {
            m_NameLabel.text = PlayerInfoDataTool.GetMissionName(pInfo);
        }
        m_ProgressLabel.text = string.Format("{0}/{1}", Mathf.Min(pInfo.nowCount, pInfo.Count), pInfo.Count);

        bool complete = pInfo.state == (int)GameEnum.MissionState.Complete;
        bool committed = pInfo.state == (int)GameEnum.MissionState.Commited;
        NGUITools.SetActive(m_GetBtn.gameObject, !committed);
        m_GetBtn.isEnabled = complete;
        if (m_DoneObj != null)
        {
            NGUITools.SetActive(m_DoneObj, committed);
        }
    }

    public SDailyMissionTrackInfo GetSDailyMissionTrackInfo()
    {
        return m_Info;
    }

    /// <summary>
    /// Shows the row only while its height, measured from pTrans, lies between pDownY and pUpY.
    /// </summary>
    public void TestPosition(Transform pTrans, float pUpY, float pDownY)
    {
        if (m_Content == null)
        {
            return;
        }
        float y = transform.position.y - pTrans.position.y;
        NGUITools.SetActive(m_Content, y <= pUpY && y >= pDownY);
    }

    void GetDelegate(GameObject gObj)
    {
        if (m_Info == null || m_Info.state != (int)GameEnum.MissionState.Complete)
        {
            return;
        }
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.CommitMissionReq(m_Info.missionId));
    }
}
