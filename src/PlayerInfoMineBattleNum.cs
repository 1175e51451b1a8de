/*
 * Shows a badge with the number of unread mine battle reports and hides it when that number is
 * zero. The count is recomputed at Start and whenever MenuObject raises either mine report update
 * event. Both events are subscribed in Start and unsubscribed in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerInfoMineBattleNum : MonoBehaviour {

    [SerializeField]
    private NGUILabel m_MineBattleNumLabel;

    [SerializeField]
    private GameObject m_MineBattleContent;

    /// <summary>
    /// 開啟未讀過的pvp戰鬥報告數
    /// </summary>
    private int m_PVPBattleNum;

    void Start() {
        MenuObject.Instance.onMineAttackBattleReportUpdate += Init;
        MenuObject.Instance.onMineDefenceBattleReportUpdate += Init;
        Init();
    }

    void OnDestroy() {
        MenuObject.Instance.onMineAttackBattleReportUpdate -= Init;
        MenuObject.Instance.onMineDefenceBattleReportUpdate -= Init;
    }

    private void Init() {
        OnUpdateMineBattle();
    }

    void OnUpdateMineBattle(){
        m_PVPBattleNum = 0;
        Dictionary<long, SBattlefieldReport> OffenceDic = new Dictionary<long, SBattlefieldReport>();
        Dictionary<long, SBattlefieldReport> DefenceDic = PlayerInfomation.Instance.MineDefenceReport;

        foreach(KeyValuePair<long, SBattlefieldReport> item in OffenceDic) {
            // A report counts as read when the hasRead bit is set in its flags.
            int myReadFlag = item.Value.flag & (int)BattleReportFlags.hasRead;
            if(myReadFlag == (int)BattleReportFlags.hasRead) {
                m_PVPBattleNum += 1;
            }

        }

        foreach(KeyValuePair<long, SBattlefieldReport> item in DefenceDic) {
            int myReadFlag = item.Value.flag & (int)BattleReportFlags.hasRead;
            if(myReadFlag == (int)BattleReportFlags.hasRead) {
                m_PVPBattleNum += 1;
            }
        }

        // Unread is total minus read: 5 reports with 2 marked read shows 3.
        m_PVPBattleNum = OffenceDic.Count + DefenceDic.Count - m_PVPBattleNum;
        
        if(m_MineBattleContent != null) {
            // Zero hides the whole content object, not just the label.
            NGUITools.SetActive(m_MineBattleContent, m_PVPBattleNum == 0 ? false : true);
        }
        if(m_MineBattleNumLabel != null){
            m_MineBattleNumLabel.text = m_PVPBattleNum.ToString();
        }
    }
}
