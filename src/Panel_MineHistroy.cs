/*
 * Builds the mine defence history once on Start. It copies every report in
 * PlayerInfomation.Instance.MineDefenceReport into a list, sorts it with ReportSort and adds one
 * MineHistroyItem per report to the grid. It then sends a ReadBattlefieldReport request for each
 * stored report. Closing destroys the dialog by its GameObject name.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_MineHistroy : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private MineHistroyItem m_PrefabMineHistroy;
    [SerializeField]
    private NGUIGrid m_Grid;


    void Start()
    {
        Init();
    }

    void OnDestroy()
    {

    }

    void Init()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        InitInfo();
    }

    void InitInfo()
    {
        InitHistroyList();
        SendReadBattleReport();
    }

    void SendReadBattleReport()
    {

        Dictionary<long, SBattlefieldReport> tList = PlayerInfomation.Instance.MineDefenceReport;
        foreach (KeyValuePair<long, SBattlefieldReport> tMail in tList)
        {
           int tFlag = tMail.Value.flag & (int)BattlefieldReportFlag.Read;
           // One request per report in the dictionary, each passing the report id and false.
           CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ReadBattlefieldReport(tMail.Value.id, false));
        }
    }

    void InitHistroyList()
    {
        List<SBattlefieldReport> tHistoryList = new List<SBattlefieldReport>();
        Dictionary<long, SBattlefieldReport> tList = new Dictionary<long, SBattlefieldReport>();
        Dictionary<long, SBattlefieldReport> tList01 = PlayerInfomation.Instance.MineDefenceReport;


        foreach (KeyValuePair<long, SBattlefieldReport> tMail in tList)
        {
            tHistoryList.Add(tMail.Value);
        }

        foreach (KeyValuePair<long, SBattlefieldReport> tMail in tList01)
        {
            tHistoryList.Add(tMail.Value);
        }

        ReportSort tSort = new ReportSort();
        tHistoryList.Sort(tSort);

        for (int i = 0, max = tHistoryList.Count; i < max; i++)
        {
            GameObject tObj = NGUITools.AddChild(m_Grid.gameObject, m_PrefabMineHistroy.gameObject);
            // Names are the sorted position: "0", "1", "2" and so on.
            tObj.name = i + string.Empty;

            MineHistroyItem tItem = tObj.GetComponent<MineHistroyItem>();
            tItem.Set(tHistoryList[i]);
        }
        // Repositions once, after all children are added.
        m_Grid.Reposition();
    }

    void CloseDelegate(GameObject gObj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
