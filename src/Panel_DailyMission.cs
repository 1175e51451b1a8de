/*
 * Lists daily missions as prefab rows in a grid and keeps those rows in step with mission events.
 * Start registers the back-key and event handlers, then Init builds a row for each Complete or
 * Commited entry in PlayerInfomation.Instance.DailyMissionInfo. m_MissionItrm holds every row, and
 * m_MissionCompleteItem holds the rows that were Complete when they were built. Update and commit
 * events re-Set the matching rows and call SetPanelPosition, which springs the scroll panel toward
 * the first row still in Complete state. Scroll bar changes make each row test its position
 * against the configured bounds.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_DailyMission : MonoBehaviour {
    [SerializeField]
    private XUIButton m_BackBtn;
    [SerializeField]
    private GameObject m_Prefab;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private NGUIPanel m_Panel;
    [SerializeField]
    private Transform m_TransPosition;
    [SerializeField]
    private float m_TranUpY;
    [SerializeField]
    private float m_TranDownY;
    [SerializeField]
    private NGUIScrollBar m_ScrollBar;

    /// <summary>
    /// All rows built by Init. Update and commit events search this list by mission ID.
    /// </summary>
    private List<MissionItem> m_MissionItrm = new List<MissionItem>();
    /// <summary>
    /// Rows whose mission was Complete when created. SetPanelPosition reads their current state, so
    /// rows committed later are skipped there.
    /// </summary>
    private List<MissionItem> m_MissionCompleteItem = new List<MissionItem>();

    void Start()
    {
        InputManager.Instance.Register(BackDelegate);
        MenuObject.Instance.onMissionUpdate += OnMissionUpdate;
        MenuObject.Instance.onCommitMission += OnCommitMission;
        MenuObject.Instance.onLevelUp += OnLevelUp;

        m_BackBtn.AddClickDelegate(BackDelegate);

        Init();
        m_ScrollBar.onChange += onChange;
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(BackDelegate);
        MenuObject.Instance.onMissionUpdate -= OnMissionUpdate;
        MenuObject.Instance.onCommitMission -= OnCommitMission;
        MenuObject.Instance.onLevelUp -= OnLevelUp;
    }
    void Init()
    {
        m_MissionItrm.Clear();
        // Complete missions get a running number 0, 1, 2... as their row name, while Commited rows
        // are named by mission ID. Missions in any other state get no row.
        int tMissionSum = 0;
        Debug.LogError("PlayerInfomation.Instance.DailyMissionInfo:" + PlayerInfomation.Instance.DailyMissionInfo.Count);
        foreach (KeyValuePair<int, SDailyMissionTrackInfo> pair in PlayerInfomation.Instance.DailyMissionInfo)
        {
            SDailyMissionTrackInfo tSDailyMissionTrackInfo = pair.Value;
            if (tSDailyMissionTrackInfo.state == (int)GameEnum.MissionState.Complete)
            {
                CreateMissionItem(tSDailyMissionTrackInfo, tMissionSum);
                tMissionSum++;
            }
            else if (tSDailyMissionTrackInfo.state == (int)GameEnum.MissionState.Commited)
            {
                CreateMissionItem(tSDailyMissionTrackInfo, tSDailyMissionTrackInfo.missionId);
            }
        }
        SetPanelPosition();
    }

    /// <summary>
    /// This overload serves the button's click delegate; the parameterless one is the one
    /// registered with InputManager for the back key.
    /// </summary>
    void BackDelegate(GameObject tObj)
    {
        BackDelegate();
    }

    void BackDelegate()
    {
        PanelManagerCtrl.DestroyDialog("DayMission_Dlg");
        // After this dialog is closed, the home panel's mission red dot state is refreshed.
        PanelManagerCtrl.GetPanelComponent<Panel_Home>("Home_Panel").MissionRedPotstate();
    }

    /// <summary>
    /// name only sets the GameObject's name. Traced: 5026 to 5034 become 5126 to 5134, 5052 becomes
    /// 5032 and 5053 becomes 5033; every other value is kept.
    /// </summary>
    void CreateMissionItem(SDailyMissionTrackInfo tSDailyMissionTrackInfo, int name)
    {
        GameObject tObj = Instantiate(m_Prefab) as GameObject;
        tObj.transform.parent = m_Grid.transform;

        {
            if (name == 5026)
            {
                name = 5026 + 100;
            }
            if (name == 5027)
            {
                name = 5027 + 100;
            }
            if (name == 5028)
            {
                name = 5028 + 100;
            }
            if (name == 5029)
            {
                name = 5029 + 100;
            }
            if (name == 5030)
            {
                name = 5030 + 100;
            }
            if (name == 5031)
            {
                name = 5031 + 100;
            }
            if (name == 5032)
            {
                name = 5032 + 100;
            }
            if (name == 5033)
            {
                name = 5033 + 100;
            }
            if (name == 5034)
            {
                name = 5034 + 100;
            }
            if (name == 5052)
            {
                name = 5052 - 20;
            }
            if (name == 5053)
            {
                name = 5053 - 20;
            }
        }
       
        tObj.name = string.Format("{0}", name.ToString());
        tObj.transform.localPosition = new Vector3(0, 0, 0);
        tObj.transform.localScale = new Vector3(1, 1, 1);
        tObj.transform.localRotation = Quaternion.identity;

        MissionItem tTtem = tObj.GetComponent<MissionItem>();
        tTtem.Set(tSDailyMissionTrackInfo);

        m_MissionItrm.Add(tTtem);
        if (tSDailyMissionTrackInfo.state == (int)GameEnum.MissionState.Complete)
        {
            m_MissionCompleteItem.Add(tTtem);
        }
        // Any NGUIPanel component the prefab carries is removed from the new row.
        NGUIPanel tPanel = tObj.GetComponent<NGUIPanel>();

        if (tPanel != null)
        {
            Destroy(tPanel);
        }
        // The grid is repositioned after each added row so its layout includes that row.
        m_Grid.Reposition();
    }
    void OnCommitMission(int MissionId)
    {
        for (int i = 0; i < m_MissionItrm.Count; i++)
        {
            if (m_MissionItrm[i].GetSDailyMissionTrackInfo().missionId == MissionId)
            {
                   // The row is refreshed from the player's stored mission info rather than from
                   // the event, so DailyMissionInfo must hold MissionId when this event fires.
                   m_MissionItrm[i].Set(PlayerInfomation.Instance.DailyMissionInfo[MissionId]);
            }
        }
        SetPanelPosition();
    }

    void OnLevelUp()
    {
        PanelManagerCtrl.ShowDialog("LevelUp_Dlg");    
    }

    void OnMissionUpdate(SDailyMissionTrackInfo missionTrackInfo)
    {
        for (int i = 0; i < m_MissionItrm.Count; i++)
        {
            if (m_MissionItrm[i].GetSDailyMissionTrackInfo().missionId == missionTrackInfo.missionId)
            {
                // Every row with the same mission ID receives the event's info.
                m_MissionItrm[i].Set(missionTrackInfo);
            }
        }
        SetPanelPosition();
    }

    void SetPanelPosition()
    {
        // Only the first row still in Complete state is used. If no row is, the panel doesn't
        // move.
        for (int i = 0; i < m_MissionCompleteItem.Count; i++)
        {
            if (m_MissionCompleteItem[i].GetSDailyMissionTrackInfo().state == (int)GameEnum.MissionState.Complete)
            {
                // Target y is cellHeight times the index within m_MissionCompleteItem, minus
                // 115.9015. With cellHeight 100 and i = 1 this gives -15.9015, and SpringPanel
                // animates the panel there with strength 12.
                Vector3 tVec3 = new Vector3(0, m_Grid.cellHeight * (i) - 115.9015f, 0);
                SpringPanel tPanel =  SpringPanel.Begin(m_Panel.gameObject, tVec3, 12);
                break;
            }
        }
    }
    void onChange(NGUIScrollBar sb)
    {
        for (int i = 0; i < m_MissionItrm.Count; i++)
        {
             // Runs for every row on every scroll bar change.
             m_MissionItrm[i].TestPosition(m_TransPosition, m_TranUpY, m_TranDownY); 
        }
       
    }

    public class Item
    {
        // SDailyMissionTrackInfo.state of a mission whose reward can be claimed (GameEnum.MissionState.Complete).
        public enum eState { Completed = GameEnum.MissionState.Complete }
    }
}
