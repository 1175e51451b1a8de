/*
 * Shows the guild boss maps as a table of items, rebuilt each time guild quest progress arrives.
 * OnEnable subscribes to the clan events, sends a GuildGetPveProgress request and shows a wait
 * indicator. On_ClanQuestUpdate hides the indicator, destroys the old items, and creates one item
 * for the next map to unlock plus one per unlocked guild boss level. The back button and the
 * registered back input both return to GuildHome_Panel, and leaving the clan switches to
 * GuildHomeEmpty_Panel.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 野外事件
/// </summary>
public class Panel_GuildActivity : MonoBehaviour
{
    #region 屬性
    [SerializeField]
    GameObject m_BigMapPrefab;
    [SerializeField]
    NGUITable m_Grid;
    [SerializeField]
    XUIButton m_BackBtn;
    /// <summary>
    /// Holds the created map items so the next progress update can destroy them before rebuilding.
    /// </summary>
    List<GuildBigMapItem> m_MapList = new List<GuildBigMapItem>();
    #endregion
    #region 主程式
    private void Start()
    {
        Panel_Top.Instance.ShowBottom(true);
        m_BackBtn.AddClickDelegate(BackBtnDelegate);
        InputManager.Instance.Register(IBackDelegate);
    }
    private void OnEnable()
    {
        MenuObject.Instance.onClanQuestUpdate += On_ClanQuestUpdate;
        MenuObject.Instance.onClanQuit += On_ClanQuit;
        // Sent on every enable, so the list is refreshed each time the panel reappears; the reply
        // comes back through onClanQuestUpdate.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildGetPveProgress(0));
        PanelManagerCtrl.ShowWait();
    }
    private void OnDisable()
    {
        MenuObject.Instance.onClanQuestUpdate -= On_ClanQuestUpdate;
        MenuObject.Instance.onClanQuit -= On_ClanQuit;
    }
    private void OnDestroy()
    {
        InputManager.Instance.UnRegister(IBackDelegate);
    }
    #endregion
    #region 私有方法
    /// <summary>
    /// Orders ids from largest to smallest: SortMap(5, 3) returns -1, so 5 comes before 3.
    /// </summary>
    int SortMap(int mapA, int mapB)
    {
        if (mapA > mapB)
        {
            return -1;
        }
        else if (mapA < mapB)
        {
            return 1;
        }
        return 0;
    }
    #endregion

    #region 事件
    private void On_ClanQuestUpdate()
    {
        PanelManagerCtrl.HideWait();
        //篩出需要的小關卡
        Dictionary<int, int> dicTemp = new Dictionary<int, int>();//去除多於key重複
        foreach (KeyValuePair<int, LevelData> pair in DataManager.Instance.LevelData)
        {
            LevelData levelData = pair.Value;
            // Keeps only guild boss levels with BaseMapID 0 that also appear in
            // PlayerInfoDataTool.GetGuildBaseMapId; the dictionary holds each level id once.
            if (levelData.BaseMapID == 0&& levelData.MapTypeSub==(int)Define.BaseMapType.GuildBossMapType)
            {
                if (!dicTemp.ContainsKey(levelData.Id) && PlayerInfoDataTool.GetGuildBaseMapId().ContainsKey(levelData.Id))
                dicTemp.Add(levelData.Id, levelData.Id);
            }
        }
        List<int> levelKeys = new List<int>(dicTemp.Keys);
        levelKeys.Sort(SortMap);
        if (m_MapList.Count > 0)
        {
            // Walks from the end so RemoveAt never shifts an index still to be visited; each item
            // is detached before Destroy so the table no longer counts it.
            for (int i = m_MapList.Count; i > 0; i--)
            {
                m_MapList[i - 1].gameObject.transform.parent = null;
                Destroy(m_MapList[i - 1].gameObject);
                m_MapList.RemoveAt(i - 1);
            }
        }
        // A nonzero result is the next map still to unlock, and its item is passed false; unlocked
        // levels further down are passed true.
        int m_levelFirstID = MapTool.UnlockNextBaseMapIDInType((int)Define.BaseMapType.GuildBossMapType);
        if (m_levelFirstID != 0)
        {
            GameObject tObj = NGUITools.AddChild(m_Grid.gameObject, m_BigMapPrefab);
            GuildBigMapItem tItem = tObj.GetComponent<GuildBigMapItem>();
            tItem.Set(m_levelFirstID, false);
            tObj.name = "01".ToString();
            m_MapList.Add(tItem);
        }
        for (int i = 0, iMax = levelKeys.Count; i < iMax; i++)
        {
            if (MapTool.IsUnlockMap(levelKeys[i]))
            {
                GameObject tObj = NGUITools.AddChild(m_Grid.gameObject, m_BigMapPrefab);
                GuildBigMapItem tItem = tObj.GetComponent<GuildBigMapItem>();
                tItem.Set(levelKeys[i], true);
                // The boss level is named "00" and the next-unlock item "01". Other levels get
                // 999999 minus their id, so level 1005 becomes "998994" and larger ids get smaller
                // names, in line with the descending sort.
                if (DataManager.Instance.LevelData[levelKeys[i]].SpecialMapFlag == (int)Define.LevelType.SpecialMap)//boss關
                {
                    tObj.name = "00".ToString();
                }
                else
                {
                    tObj.name = (999999 - levelKeys[i]).ToString();
                }

                m_MapList.Add(tItem);
            }
        }

        m_Grid.Reposition();
    }
    private void BackBtnDelegate(GameObject Obj)
    {
        IBackDelegate();
    }
    void IBackDelegate()
    {
        PanelManagerCtrl.BringIn(PanelName.GuildHome_Panel.ToString(), SwitchType.None);
    }
    private void On_ClanQuit()
    {
        PanelManagerCtrl.HideWait();

         // The panel moves to the empty guild home panel only when the clan is gone; otherwise it
         // just hides the wait indicator.
         if (PlayerInfomation.Instance.Clan == null)
         {
             PanelManagerCtrl.BringIn(PanelName.GuildHomeEmpty_Panel.ToString(), SwitchType.None);
             return;
         }
    }
    #endregion
}
