using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One mine defence report: when it happened, the attacking cards, and a button to watch the
/// replay.
/// </summary>
public class MineHistroyItem : MonoBehaviour
{
    /// <summary>
    /// Set when a replay is started from the mine history, so the replay's end returns to
    /// PVPStart_Panel (GameUI clears it).
    /// </summary>
    public static bool Flag = false;

    [SerializeField]
    private NGUILabel m_TimeLabel;

    [SerializeField]
    private List<Cardholder> m_AttackCardList = new List<Cardholder>();

    [SerializeField]
    private GameObject m_NewObj;

    [SerializeField]
    private XUIButton m_ReplayBtn;

    private SBattlefieldReport m_Report;

    void Start()
    {
        m_ReplayBtn.AddClickDelegate(ReplayDelegate);
    }

    public void Set(SBattlefieldReport pReport)
    {
        m_Report = pReport;
        m_TimeLabel.text = PlayerInfoDataTool.TimeToString(pReport.fighttime);
        for (int i = 0; i < m_AttackCardList.Count; i++)
        {
            if (i < pReport.attackCards.Count)
            {
                SAgentInfo tAgent = (SAgentInfo)pReport.attackCards[i];
                NGUITools.SetActive(m_AttackCardList[i].gameObject, true);
                m_AttackCardList[i].Set(new CardInfo(tAgent.cardID, tAgent.level));
            }
            else
            {
                m_AttackCardList[i].MakeEmpty();
                NGUITools.SetActive(m_AttackCardList[i].gameObject, false);
            }
        }
        if (m_NewObj != null)
        {
            NGUITools.SetActive(m_NewObj, (pReport.flag & BattlefieldReportFlag.Read) == 0);
        }
    }

    /// <summary>
    /// Mine reports are defence reports, so the replay is asked for as one (false), as the read
    /// receipt is.
    /// </summary>
    void ReplayDelegate(GameObject gObj)
    {
        Flag = true;
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestBattlefieldReplyInfo(m_Report.id, false));
    }
}
