using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An arena battle report: whether the player attacked or was attacked, the other side's team, when
/// it happened, and a mark until the report is read. The replay button asks for the battle's replay
/// (RequestBattlefieldReplyInfo), which the reply plays in the battle scene; on a defence report the
/// revenge button challenges the attacker back (RevengePvPOpponent).
/// </summary>
public class BattleInfoItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_TypeLab;
    [SerializeField]
    private NGUILabel m_TimeLab;
    [SerializeField]
    private List<Cardholder> m_CardHolders;
    [SerializeField]
    private GameObject m_NewObj;
    [SerializeField]
    private XUIButton m_ReplayBtn;
    [SerializeField]
    private XUIButton m_RevengeBtn;

    private SBattlefieldReport m_Report;
    private bool m_IsAttack;

    void Start()
    {
        m_ReplayBtn.AddClickDelegate(ReplayDelegate);
        m_RevengeBtn.AddClickDelegate(RevengeDelegate);
    }

    public void Set(SBattlefieldReport report)
    {
        m_Report = report;
        m_IsAttack = PlayerInfomation.Instance.AttackReport.ContainsKey(report.id);
        m_TypeLab.text = StringLoc.Loc(m_IsAttack ? "tBattleReportAttack" : "tBattleReportDefence");
        m_TimeLab.text = PlayerInfoDataTool.DetailTimeToString(report.fighttime);
        NGUITools.SetActive(m_NewObj, (report.flag & BattlefieldReportFlag.Read) == 0);
        NGUITools.SetActive(m_RevengeBtn.gameObject, !m_IsAttack);

        // The other side's team: the defenders of an attack, the attackers of a defence.
        vectorAgentInfos cards = m_IsAttack ? report.defCards : report.attackCards;
        for (int i = 0; i < m_CardHolders.Count; i++)
        {
            if (i < cards.Count)
            {
                SAgentInfo agent = (SAgentInfo)cards[i];
                m_CardHolders[i].Set(new CardInfo(agent.cardID, agent.level));
            }
            else
            {
                m_CardHolders[i].MakeEmpty();
            }
        }
    }

    private void ReplayDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestBattlefieldReplyInfo(m_Report.id, m_IsAttack));
    }

    private void RevengeDelegate(GameObject obj)
    {
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RevengePvPOpponent(m_Report.id));
    }
}
