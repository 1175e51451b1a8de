/*
 * Shows one small-area marker on a map screen. Set assigns the map id and slot index, and Init
 * fills the name. MapTypeNormal then either hides the marker of a locked map or refreshes its
 * stars, "new" badge, icon and tutorial tip. Every lookup goes through
 * DataManager.Instance.LevelData, PlayerInfomation.Instance and MapTool, so mapID must be set
 * before any refresh runs. SurePosition is a separate step: it records the marker's resting spot
 * and starts or stops a bobbing tween on the same condition the badge uses.
 */
using UnityEngine;
using System.Collections.Generic;

public class PveSmallArea : MonoBehaviour
{
    public int m_PositionIndex { get; private set; }
    /// <summary>
    /// Static, so one pending tip is shared by all markers. The matching marker clears it after
    /// showing the tip, and onHideSmallArea clears it too, so a later refresh does not show the tip
    /// again.
    /// </summary>
    public static bool GotutorialTipsFlag = false;
    public static int SelectMapID = 0;
    private Vector3 old;
    private bool m_MapNamePosSaved = false;
    private Vector3 m_MapNamePos;
    [SerializeField]
    private GameObject m_tutorialTipsObj = null;

    public float moveDe = 32f;
    /// <summary>
    /// 当前小地图的id
    /// </summary>
    [SerializeField]
    public int mapID;

    /// <summary>
    /// 地图名称
    /// </summary>
    [SerializeField]
    private NGUILabel m_MapName;

    /// <summary>
    /// 星星列表
    /// </summary>
    [SerializeField]
    private List<NGUISprite> m_StartList;

    /// <summary>
    /// Ng图标
    /// </summary>
    [SerializeField]
    private GameObject m_New;

    /// <summary>
    /// 移动的物体
    /// </summary>
    [SerializeField]
    private GameObject m_MoveObj;

    [SerializeField]
    protected NGUISprite m_Icon = null;

    void Awake()
    {
        // Subscribed in Awake and removed in OnDestroy so the singleton's event never calls into a
        // destroyed marker.
        MenuObject.Instance.onHideSmallArea += onHideSmallArea;
    }

    // Use this for initialization
    void Start()
    {

    }

    void OnDestroy()
    {
        MenuObject.Instance.onHideSmallArea -= onHideSmallArea;
    }

    /// <summary>
    /// 普通地图
    /// </summary>
    protected virtual void MapTypeNormal()
    {
        //显示解锁没有
        if (MapTool.IsUnlockMap(mapID))
        {
            InitStart();
            InitNewIcon();
            // SetLostIsland and SetGuildIcon each change m_Icon only for their own subtype (4 and
            // 5), so at most one of them affects a given map.
            SetLostIsland();
            InitTutorial();
            SetGuildProgress();
            SetGuildIcon();
        }
        else
        {
            // A locked map hides the whole marker instead of refreshing it.
            NGUITools.SetActive(this.gameObject, false);
        }
    }

    protected virtual void SetGuildProgress()
    {

    }

    protected virtual void SetGuildIcon()
    {
        //	strp:
        //  	1:普通 2:噩梦 3：无限 4：失落之岛 5：公会 6：限时
        LevelData _data = DataManager.Instance.LevelData[mapID];
        // For subtype 5 the icon takes one sprite when unlocked and another when locked, and
        // MakePixelPerfect then resizes the widget to that sprite.
        int subType = _data.MapTypeSub;
        if (subType == 5)
        {
            if (MapTool.IsUnlockMap(mapID))
            {
                //底部图标
                m_Icon.spriteName = "yangtou";
            }
            else
            {
                //底部图标
                m_Icon.spriteName = "yangtou_hui";
            }

            m_Icon.MakePixelPerfect();
        }
    }

    protected virtual void SetLostIsland()
    {
        //	strp:
        //  	1:普通 2:噩梦 3：无限 4：失落之岛 5：公会 6：限时
        LevelData _data = DataManager.Instance.LevelData[mapID];
        int subType = _data.MapTypeSub;
        if (subType == 4)
        {
            // Only the map equal to the player's LostIslandID gets "yangtou"; every other
            // subtype-4 map gets the alternative sprite.
            if (mapID == PlayerInfomation.Instance.LostIslandID)
            {
                //底部图标
                m_Icon.spriteName = "yangtou";
            }
            else
            {
                //底部图标
                m_Icon.spriteName = "yangtou_hui";
            }

            m_Icon.MakePixelPerfect();
        }
    }

    /// <summary>
    /// 更新信息
    /// </summary>
    public virtual void UpdateInfo()
    {

    }

    /// <summary>
    /// 根据地图Id设置地图的解锁状态
    /// </summary>
    private void SetState()
    {
        //普通地图
        MapTypeNormal();
    }

    /// <summary>
    /// 初始化新手引导
    /// </summary>
    private void InitTutorial()
    {
        //这个地图需要显示引导
        bool result = false;
        // SelectMapID may be the id of any difficulty variant, and its subtype picks the offset
        // that maps it back to this marker's base id. For example, a subtype-2 SelectMapID matches
        // when it equals mapID + BaseMapADDID, and a subtype-6 one when it equals mapID + 2 ×
        // BaseMapADDID.
        if (DataManager.Instance.LevelData.ContainsKey(SelectMapID) == true)
        {
            LevelData _data = DataManager.Instance.LevelData[SelectMapID];
            //判断类型
            if (_data.MapTypeSub == 1)
            {
                result = SelectMapID == mapID;
            }
            else if (_data.MapTypeSub == 2)
            {
                result = SelectMapID == mapID + GameEnum.BaseMapADDID;
            }
            else if (_data.MapTypeSub == 6)
            {
                result = SelectMapID == mapID + GameEnum.BaseMapADDID * 2;
            }
            else
            {
                result = SelectMapID == mapID;
            }
        }

        if (result == true && GotutorialTipsFlag == true)
        {
            if (m_tutorialTipsObj != null)
            {
                NGUITools.SetActive(m_tutorialTipsObj, true);
            }

            GotutorialTipsFlag = false;
        }
    }

    /// <summary>
    /// 初始化星星
    /// </summary>
    private void InitStart()
    {
        // Saved before the first move, so later calls restore the authored spot rather than (0, 0,
        // -2).
        if (!m_MapNamePosSaved)
        {
            m_MapNamePos = m_MapName.transform.localPosition;
            m_MapNamePosSaved = true;
        }

        //是否显示
        if (!MapTool.IsPveMap(mapID))
        {
            // Non-PVE maps hide the parent of the star row and centre the name. This needs
            // m_StartList to have at least one entry.
            m_StartList[0].transform.parent.gameObject.SetActive(false);
            m_MapName.transform.localPosition = new Vector3(0, 0, -2);
        }
        else
        {
            m_StartList[0].transform.parent.gameObject.SetActive(true);
            m_MapName.transform.localPosition = m_MapNamePos;
        }

        // num counts how many of the three variant ids (mapID, mapID + BaseMapADDID, mapID + 2 ×
        // BaseMapADDID) have more than zero stars in MapStarInfo. A missing key counts as no
        // stars.
        int num = 0;
        //第一张图
        if (PlayerInfomation.Instance.MapStarInfo.ContainsKey(mapID) && PlayerInfomation.Instance.MapStarInfo[mapID] > 0)
        {
            num++;
        }

        //第二张图
        if (PlayerInfomation.Instance.MapStarInfo.ContainsKey(mapID + GameEnum.BaseMapADDID) && PlayerInfomation.Instance.MapStarInfo[mapID + GameEnum.BaseMapADDID] > 0)
        {
            num++;
        }

        //第三张图
        if (PlayerInfomation.Instance.MapStarInfo.ContainsKey(mapID + GameEnum.BaseMapADDID * 2) && PlayerInfomation.Instance.MapStarInfo[mapID + GameEnum.BaseMapADDID * 2] > 0)
        {
            num++;
        }

        //设置星星是否点亮
        for (int i = 0; i < m_StartList.Count; i++)
        {
            if (i < num)
            {
                m_StartList[i].spriteName = "xingxing_2";
            }
            else
            {
                m_StartList[i].spriteName = "xingxing_1";
            }
        }
    }

    /// <summary>
    /// Ng判断
    /// </summary>
    protected void InitNewIcon()
    {
        //pve地图
        if (MapTool.IsPVEType(mapID))
        {
            // A PVE-type map shows the badge only when it is the next playable map, as
            // IsCurrentBigMapNew decides; other maps use MapTool.IsNewMap.
            if (IsCurrentBigMapNew() == true)
            {
                NGUITools.SetActive(m_New, true);
            }
            else
            {
                NGUITools.SetActive(m_New, false);
            }
        }
        else
            if (MapTool.IsNewMap(mapID))
            {
                NGUITools.SetActive(m_New, true);
            }
            else
            {
                NGUITools.SetActive(m_New, false);
            }
    }

    /// <summary>
    /// Raised by MenuObject; hides this marker's tip and drops the tip pending for all markers.
    /// </summary>
    private void onHideSmallArea()
    {
        if (m_tutorialTipsObj != null)
        {
            NGUITools.SetActive(m_tutorialTipsObj, false);
        }

        GotutorialTipsFlag = false;
    }

    #region 移动的ng标
    private void InitMoveInfo()
    {
        Vector3 _old = m_MoveObj.transform.localPosition;

        // Tweens from the current spot to moveDe units higher over 0.6 seconds, and PingPong keeps
        // it bouncing back and forth.
        TweenPosition _tween = TweenPosition.Begin(m_MoveObj, 0.6f, new Vector3(_old.x, _old.y + moveDe, _old.z));
        _tween.method = NGUITweener.Method.Linear;
        _tween.style = NGUITweener.Style.PingPong;
    }

    private void InitNoMoveInfo()
    {
        // Removing the tween stops the bobbing. The reset only returns the object to rest if
        // SurePosition has recorded old first.
        TweenPosition _old = m_MoveObj.GetComponent<TweenPosition>();
        if (_old != null)
        {
            Destroy(_old);
        }

        m_MoveObj.transform.localPosition = new Vector3(old.x, old.y, old.z);
    }

    public void Set(int iMapID, int iIndex)
    {
        mapID = iMapID;
        m_PositionIndex = iIndex;
        Init();
    }

    public void Set(int iMapID, int iIndex, bool IsBossIcon)
    {
        // Runs the full refresh first, then replaces whatever sprite SetLostIsland or SetGuildIcon
        // chose.
        Set(iMapID, iIndex);
        if (IsBossIcon)
        {
            m_Icon.spriteName = "yangtou _Boss";
        }
        else
        {
            m_Icon.spriteName = "yangtou";
        }
    }

    #endregion
    public void Init()
    {
        m_MapName.text = string.Empty;
        if (DataManager.Instance.LevelData.ContainsKey(mapID))
        {
            m_MapName.text = DataManager.Instance.LevelData[mapID].Name;
        }

        SetState();
    }

    public void SurePosition()
    {
        // Captures the resting position before any tween starts, so InitNoMoveInfo can put the
        // object back here; call it once the marker has its final position.
        old = new Vector3(m_MoveObj.transform.localPosition.x, m_MoveObj.transform.localPosition.y, m_MoveObj.transform.localPosition.z);
        //pve地图
        if (MapTool.IsPVEType(mapID))
        {
            if (IsCurrentBigMapNew() == true)
            {
                InitMoveInfo();
            }
            else
            {
                InitNoMoveInfo();
            }
        }
        else
            if (MapTool.IsNewMap(mapID))
            {
                InitMoveInfo();
            }
            else
            {
                InitNoMoveInfo();
            }
    }

    /// <summary>
    /// 当前大地图是否是带NG的
    /// </summary>
    private bool IsCurrentBigMapNew()
    {
        if (MapTool.IsValidMapID(mapID) == false)
        {
            return false;
        }

        LevelData oldData = DataManager.Instance.LevelData[mapID];

        // For each difficulty track, the last cleared mission id becomes the next map to play. An
        // invalid id means that track's first map; otherwise the cleared map's NextMapId is used.
        // The three tracks correspond to offsets 0, BaseMapADDID and 2 × BaseMapADDID from this
        // marker's base id.
        int gateID_1 = PlayerInfomation.Instance.MissionState;
        int gateID_2 = PlayerInfomation.Instance.MissionStateHard;
        int gateID_3 = PlayerInfomation.Instance.MissionStatenigHtmare;

        //通关
        if (MapTool.IsValidMapID(gateID_1) == false)
        {
            gateID_1 = GameEnum.FirstMapID;
        }
        else
        {
            gateID_1 = DataManager.Instance.LevelData[gateID_1].NextMapId;
        }

        if (MapTool.IsValidMapID(gateID_2) == false)
        {
            gateID_2 = GameEnum.FirstMapIDHard;
        }
        else
        {
            gateID_2 = DataManager.Instance.LevelData[gateID_2].NextMapId;
        }

        if (MapTool.IsValidMapID(gateID_3) == false)
        {
            gateID_3 = GameEnum.FirstMapIDNightmare;
        }
        else
        {
            gateID_3 = DataManager.Instance.LevelData[gateID_3].NextMapId;
        }

        LevelData data_1 = DataManager.Instance.LevelData[gateID_1];
        LevelData data_2 = DataManager.Instance.LevelData[gateID_2];
        LevelData data_3 = DataManager.Instance.LevelData[gateID_3];

        // Tracks are checked in order, and the first whose next map lies in this big map decides
        // the result. Example: if the normal track's next map shares BaseMapID but has a different
        // Id, the method returns false without checking the harder tracks.
        if (data_1.BaseMapID == oldData.BaseMapID)
        {
            //当前大地图
            return mapID == data_1.Id && MapTool.IsUnlockMap(data_1.Id);
        }

        if (data_2.BaseMapID == oldData.BaseMapID + GameEnum.BaseMapADDID)
        {
            //当前大地图
            return mapID + GameEnum.BaseMapADDID == data_2.Id && MapTool.IsUnlockMap(data_2.Id);
        }

        if (data_3.BaseMapID == oldData.BaseMapID + GameEnum.BaseMapADDID * 2)
        {
            //当前大地图
            return mapID + GameEnum.BaseMapADDID * 2 == data_3.Id && MapTool.IsUnlockMap(data_3.Id);
        }

        return false;
    }
}
