/*
 * Shows the player's PVP battle reports in one list. Start registers the back input and runs Init,
 * which wires the back button, builds the list and then sends a read request for each report.
 * InitList merges the attack and defence report dictionaries, sorts them newest first with
 * ReportSort, adds one prefab child per report to the grid and repositions it. Going back brings
 * in PVPHome_Panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_PVPBattleHistory : MonoBehaviour {
    #region 变量

    #endregion

    #region 公共变量

    #endregion

    #region 私有变量

    [SerializeField]
    private XUIButton m_BackBtn;

    [SerializeField]
    private NGUIGrid m_Grid;

    [SerializeField]
    private int m_MaxNum;

    [SerializeField]
    private GameObject m_BattleInfoPrefab;

    #endregion

    #region 生命周期

    void Start()
    {
        InputManager.Instance.Register(IBackBtnDelegate);
        Init();
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(IBackBtnDelegate);
    }
    #endregion

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        m_BackBtn.AddClickDelegate(BackBtnDelegate);

        InitList();


        // Read requests are sent after the list is built from the same two dictionaries.
        SendReadBattleReport();
    }

    private void BackBtnDelegate(GameObject tobj)
    {
        IBackBtnDelegate();
    }

    private void IBackBtnDelegate()
    {
        PanelManagerCtrl.BringIn("PVPHome_Panel", SwitchType.None);
    }
    /// <summary>
    /// 发送读唯一战报协议
    /// </summary>
    private void SendReadBattleReport()
    {
        Dictionary<long, SBattlefieldReport> attackDic = PlayerInfomation.Instance.AttackReport;
        Dictionary<long, SBattlefieldReport> defendDic = PlayerInfomation.Instance.DefenceReport;


        foreach (KeyValuePair<long, SBattlefieldReport> data in attackDic)
        {
            // One request per report: attack reports are sent with true and defence reports with
            // false.
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ReadBattlefieldReport(data.Value.id, true));
        }

        foreach (KeyValuePair<long, SBattlefieldReport> data in defendDic)
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ReadBattlefieldReport(data.Value.id, false));
        }
    }

    private void InitList()
    {
        List<SBattlefieldReport> Items = new List<SBattlefieldReport>();

        Dictionary<long, SBattlefieldReport> attackDic = PlayerInfomation.Instance.AttackReport;
        Dictionary<long, SBattlefieldReport> defendDic = PlayerInfomation.Instance.DefenceReport;

        // Attack and defence reports go into one list, so the sort below mixes both kinds by time.
        foreach (KeyValuePair<long, SBattlefieldReport> data in attackDic)
            Items.Add(data.Value);

        foreach (KeyValuePair<long, SBattlefieldReport> data in defendDic)
            Items.Add(data.Value);

        ReportSort mReportSort = new ReportSort();
        Items.Sort(mReportSort);

        for (int i = 0, imax = Items.Count; i < imax; i++)
        {
            GameObject mObj = NGUITools.AddChild(m_Grid.gameObject, m_BattleInfoPrefab);
            // Children are named 0, 1, 2 and so on by their sorted position.
            mObj.name = i + string.Empty;
            mObj.GetComponent<BattleInfoItem>().Set(Items[i]);
        }

        // Reposition runs once, after every child has been added.
        m_Grid.Reposition();
    }
}

/// <summary>
/// Sorts reports by fighttime from latest to earliest. For times 300 and 100, Compare(300, 100)
/// returns -1, so 300 comes first. Equal times return 0, and List.Sort keeps no fixed order for
/// them.
/// </summary>
public class ReportSort : IComparer<SBattlefieldReport>
{
    int IComparer<SBattlefieldReport>.Compare(SBattlefieldReport pre, SBattlefieldReport b)
    {
        if (pre.fighttime < b.fighttime)
            return 1;
        else if (pre.fighttime == b.fighttime)
            return 0;
        else if (pre.fighttime > b.fighttime)
            return -1;

        return 0;
    }
}
