/*
 * Guild PVE map screen that switches between a big map of small-area buttons and a zoomed
 * small-map detail view, driving the level camera with tweens. InitCamera must run before
 * StartCamera, which zooms the camera and then requests PVE progress. The clan-quest update event
 * rebuilds the area buttons and attack counter and shows the big map. Clicking an area requests
 * its progress and tweens into the small map; the back buttons or back input tween out again or
 * leave the scene. ShowFlag records what is visible: 0 nothing, 1 big map, 2 small map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Panel_GuildLevel : MonoBehaviour
{
    /// <summary>
    /// Static switch read once by StartCamera. When it is set, the zoom is tweened and progress is
    /// requested only after the tween finishes; the flag is then cleared.
    /// </summary>
    public static bool FastIntoMap = false;

    private LevelCamera     m_LevelCamera;
    private bool IsOverCamera = false;

    [SerializeField]
    private GuildLevelDetailInfo    m_PveLevelDetailInfo;

    [SerializeField]
    private GuildLevelOnCreateCard  m_PveLevelCreateCard;

    [SerializeField]
    private Transform               m_LevelHolder;

    [SerializeField]
    private GuildSmallMapArena      m_PrefabSmallArena;
	
    [SerializeField]
    private XUIButton               m_SmallBack;

    [SerializeField]
    private XUIButton               m_BigBackBtn;

    [SerializeField]
    private GameObject              m_BigContent;
	
	[SerializeField]
    private GameObject              m_SmallContent;

    [SerializeField]
    private GameObject              m_BigContentmapInfo;

    [SerializeField]
    private XUIButton               m_StartBtn;

    [SerializeField]
    private XUIButton               m_LeaderBoardBtn;

    [SerializeField]
    private NGUILabel               m_BigMapLevelName;

    [SerializeField]
    private NGUILabel               m_AttackLabel;

    [SerializeField]
    private XUIButton               m_AddAttackBtn;

    private int SelectMapID = 0;
    private bool ShowCardDir = false;
    /// <summary>
    /// True from an area click until the return tween finishes. While it is true, quest updates
    /// refresh the data but do not show the big map.
    /// </summary>
    private bool m_InSmallMap = false;

	private int ShowFlag = 0;
	
    private List<PveSmallArea> m_SmallArea = new List<PveSmallArea>();

    private void Start()
    {
        MenuObject.Instance.onClanQuestUpdate += ResponseClanQuestUpdate;
        MenuObject.Instance.onClanQuit += On_ClanQuit;
        InputManager.Instance.Register(IBackDelegate);
        Init();
    }

    private void OnDestroy()
    {
        MenuObject.Instance.onClanQuestUpdate -= ResponseClanQuestUpdate;
        MenuObject.Instance.onClanQuit -= On_ClanQuit;
        InputManager.Instance.UnRegister(IBackDelegate);
    }

    private void Init()
    {
        m_SmallBack.AddClickDelegate(SmallBackDelegate);
        m_BigBackBtn.AddClickDelegate(BigBackDelegate);
        m_StartBtn.AddClickDelegate(StartBtnDelegate);
        m_LeaderBoardBtn.AddClickDelegate(LeaderBoardBtnDelegate);
        HideAll();
    }

    /// <summary>
    /// Contents are hidden by moving them 6000 units down rather than by deactivating them.
    /// ShowBigMap and ShowSmallMap each move one of them back to the origin.
    /// </summary>
    private void HideAll()
	{
		ShowFlag = 0;
        m_BigContent.transform.localPosition = new Vector3(0,-6000,0);
        m_SmallContent.transform.localPosition = new Vector3(0,-6000,0);
    }

	private void ShowBigMap()
    {
		ShowFlag = 1;
        m_BigContent.transform.localPosition = new Vector3(0,0,0);
    }
	
	private void ShowSmallMap()
    {
		ShowFlag = 2;
        m_SmallContent.transform.localPosition = new Vector3(0,0,0);
    }

    /// <summary>
    /// Tween callback after zooming into an area. It removes the finished tween component, shows
    /// the small content and fills the detail info and card view for the selected map.
    /// </summary>
    private void GotoSmallMap(NGUITweener nTween)
    {
        Destroy(nTween);
        ShowSmallMap();
        m_PveLevelDetailInfo.Set(SelectMapID);
        m_PveLevelCreateCard.Set(SelectMapID);
    }

    private void GotoBigMap(NGUITweener nTween)
    {
        Destroy(nTween);
        m_InSmallMap = false;
        ShowBigMap();
        m_PveLevelCreateCard.DoDestroy();
    }

    public void InitCamera()
    {
        // The camera is found by object name, so a LevelCameraMain object with a LevelCamera must
        // exist. The area list passed in is the one InitArea fills.
        m_LevelCamera = GameObject.Find("LevelCameraMain").GetComponent<LevelCamera>();
        m_LevelCamera.InitCamera(m_SmallArea);
    }

    public void StartCamera()
    {
        LogManager.Log_Debug("StartCamera");
        if(FastIntoMap)
        {
            FastIntoMap = false;
            HideAll();
            TweenTransform tween = m_LevelCamera.StartZoom(true);
            tween.method = NGUITweener.Method.EaseIn;
            tween.onFinished += OnFinishedInit;
        }
        else
        {
            m_LevelCamera.StartZoom(false);
            HideAll();
            OnFinishedInit();
        }
    }

    /// <summary>
    /// Tween-finished overload used on the fast path. The parameterless overload is called directly
    /// when no tween runs.
    /// </summary>
    private void OnFinishedInit(NGUITweener nTween)
    {
        Destroy(nTween);
        OnFinishedInit();
    }

    private void OnFinishedInit()
    {
        LogManager.Log_Debug("OnFinishedInit Send Request:GuildGetPveProgress");
        // Requests with id 0, whereas an area click passes its own map id.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildGetPveProgress(0));
        PanelManagerCtrl.ShowWait();
    }

    private void SmallBackDelegate(GameObject gObj)
    {
        ISmallBackDeleagte();
    }

    /// <summary>
    /// Contents stay hidden for the whole tween, so ShowFlag is 0 and back input is ignored until
    /// GotoBigMap shows the big map again.
    /// </summary>
    private void ISmallBackDeleagte()
    {
        HideAll();
        TweenTransform tween = m_LevelCamera.IntoBigMap();
        tween.method = NGUITweener.Method.EaseOut;
        tween.onFinished += GotoBigMap;
    }

    private void BigBackDelegate(GameObject gObj)
    {
        IBigBackDelegate();
    }
	
    private void IBigBackDelegate()
    {
        // Chooses the panel the main menu opens on. An advanced card search in temp data returns
        // to card info, an all-team search returns to the card collection, and anything else
        // returns to guild activities.
        if (TempData.GlobalDatas.HaveData("CardAdvancedSearch"))
        {
            UIManager.LoadScene("Menu_Main");
            Scene_Main.StartPanelName = "CardInfoHome_Panel";
        }
        else if (TempData.GlobalDatas.HaveData("CardAllTeamSearchId"))
        {
            UIManager.LoadScene("Menu_Main");
            Scene_Main.StartPanelName = "CardBagColleciton_Panel";
        }
        else
        {
            Scene_Main.StartPanelName = "GuildActivity_Panel";
            UIManager.LoadScene("Menu_Main");
        }
    }
	
	private void IBackDelegate()
	{
		// Back input does nothing while contents are hidden, which covers tweens and the time
		// before the first quest update. It leaves the scene from the big map and zooms out from
		// the small map.
		if(ShowFlag == 0)
		{
			return;
		}
		
		if(ShowFlag == 1)
		{
			IBigBackDelegate();
		}
		else
		{
			ISmallBackDeleagte();
		}
	}
	
	private void LeaderBoardBtnDelegate(GameObject Obj)
    {
        // The dialog is shown first, then fetched by the same name so it can be given the selected
        // map id.
        PanelManagerCtrl.ShowDialog("GuildRank_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_GuildRank>("GuildRank_Dlg").Set(SelectMapID);
    }

    private void StartBtnDelegate(GameObject gObj)
    {
        // Passes through onPlotEnd and onSelectFriend with no friend and ends in startGame with an
        // empty name. The request sends SelectMapID with an empty vectorInt.
        onPlotEnd(0);
    }

    private void onPlotEnd(int id)
    {
        onSelectFriend(null);
    }

    private void onSelectFriend(PlayerInfo info)
    {
        if (info != null)
        {
            startGame(info.Account);
        }
        else
        {
            startGame(string.Empty);
        }
    }

    private void startGame(string friendName)
    {
		LogManager.Log_Debug("Panel_GuildLevel.cs SelectMapID:"  + SelectMapID );
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildStartPve(SelectMapID, new vectorInt()));
    }

    private void AreaClickDelegate(GameObject obj)
    {
        // The clicked object's PveSmallArea supplies both the map id and the position index the
        // camera zooms to.
        PveSmallArea area = obj.GetComponent<PveSmallArea>();
        SelectMapID = area.mapID;
        m_InSmallMap = true;
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildGetPveProgress(SelectMapID));
        MenuObject.Instance.HideSmallArea();
        HideAll();
        TweenTransform tween = m_LevelCamera.IntoSmallMap(area.m_PositionIndex);
        tween.method = NGUITweener.Method.EaseOut;
        tween.onFinished += GotoSmallMap;
    }

    private void On_ResetGuildMap(int MapId)
    {
        if (MapId == SelectMapID)
        {
            m_PveLevelDetailInfo.Set(SelectMapID);
            InitArea();
        }
    }

    private void ResponseClanQuestUpdate()
    {
        LogManager.Log_Debug("ResponseClanQuestUpdate");
        InitArea();
        InitAttack();
        if (m_InSmallMap)
        {
            return;
        }
        ShowBigMap();
        IsOverCamera = true;
        m_LevelCamera.SetPosition(m_SmallArea);
        int BigMapID = TempData.GlobalDatas.GetData<int>("PveBigArena");
    }

    private void InitAttack()
    {
        int BigMapID = TempData.GlobalDatas.GetData<int>("PveBigArena");
        List<int> SmallIDList = new List<int>();
        PlayerInfoDataTool.GetSomeBaseMapList(SmallIDList, BigMapID);
        SmallIDList.Sort();
        int OccupyAttackCount = 0;
        // Sums the attacks used across the big map's small maps, counting only maps that already
        // have a PVE progress entry.
        for (int i = 0, imax = SmallIDList.Count; i < imax; i++)
        {
            if (PlayerInfomation.Instance.Clan.PVEProgress.ContainsKey(SmallIDList[i]))
            {
                OccupyAttackCount += PlayerInfomation.Instance.Clan.PVEProgress[SmallIDList[i]].AttackCount;
            }
        }
        int AttackCount = PlayerInfoDataTool.GetGuildBaseMapDataInfo(BigMapID).AttackCount;
        // Example: 10 allowed and 7 used shows 3 of 10 with the add button visible. With 12 used
        // it shows 0 of 10 and hides the button, because the remainder is clamped at 0.
        m_AddAttackBtn.gameObject.SetActive((AttackCount - OccupyAttackCount) > 0);
        m_AttackLabel.text = string.Format(StringLoc.Loc("tPveAttackNum"), (AttackCount - OccupyAttackCount) > 0 ? AttackCount - OccupyAttackCount : 0, AttackCount);
    }

    private void InitArea()
    {
        int BigMapID = TempData.GlobalDatas.GetData<int>("PveBigArena");
        m_BigMapLevelName.text = DataManager.Instance.LevelData[BigMapID].Name;
        List<int> SmallIDList = new List<int>();
        PlayerInfoDataTool.GetSomeBaseMapList(SmallIDList, BigMapID);
        // The ids are sorted so area i always gets the i-th smallest map id, and its index sets
        // its position.
        SmallIDList.Sort();
        for (int i = 0, imax = SmallIDList.Count; i < imax; i++)
        {
            PveSmallArea area = null;
            // Existing area buttons are reused by index. Only newly created ones get the click
            // delegate, since reused ones already carry it.
            if (i < m_SmallArea.Count)
            {
                area = m_SmallArea[i];
            }
            else
            {
                GameObject go = NGUITools.AddChild(m_LevelHolder.gameObject, m_PrefabSmallArena.gameObject);
                area = go.GetComponent<PveSmallArea>();
                go.GetComponent<XUIButton>().AddClickDelegate(AreaClickDelegate);
                m_SmallArea.Add(area);
            }
            area.Set(SmallIDList[i], i);
        }
        // Surplus buttons are destroyed at the first unused index until the pool size matches the
        // id count.
        while (SmallIDList.Count < m_SmallArea.Count)
        {
            Destroy(m_SmallArea[SmallIDList.Count].gameObject);
            m_SmallArea.RemoveAt(SmallIDList.Count);
        }
    }

    private void On_ClanQuit()
    {
        // Leaving the guild returns to the main menu on the empty-guild panel.
        UIManager.LoadScene("Menu_Main");
        Scene_Main.StartPanelName = "GuildHomeEmpty_Panel";
    }

    private IEnumerator ShowNewFriend()
    {
        yield return null;
        while (!IsOverCamera)
        {
            yield return null;//相机未归位时不弹出
        }
        yield return new WaitForSeconds(0.5f);//等待相机归位UI显示再弹出框
        if (PlayerInfomation.Instance.NewFriend != null)
        {
            PanelManagerCtrl.ShowDialog("NewFriend_Dlg");
        }
    }
}
