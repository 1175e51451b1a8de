/*
 * Builds the guild expedition screen, which has three tabs for the current not-started task, tasks
 * that are under way and tasks that are finished. Start subscribes to MenuObject events and runs
 * Init, which reads PlayerInfomation.Instance.guildExpeditionMap and fills the single unfinished
 * slot and the two grids. Each later event patches the one widget or list entry it concerns. After
 * each patch the count badges are refreshed from m_ExpeditionOnGoingList and
 * m_ExpeditionFinishhList. The public static helpers judge a task by the local player's entry in
 * its cardMap. They treat an entry as the player's only when the nickname matches, userID and card
 * ID are nonzero and the slot is not -1.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Panel_GuildExpedition : MonoBehaviour {

    [SerializeField]
    private XUIButton m_BackBtn;
    [SerializeField]
    private XUIButton m_UnFinishedBtn;
    [SerializeField]
    private XUIButton m_GoBtn;
    [SerializeField]
    private XUIButton m_FinishedBtn;
    

    [SerializeField]
    private GameObject m_GoPrefab;
    [SerializeField]
    private NGUIGrid m_GoGrid;
    [SerializeField]
    private GameObject m_FinishedPrefab;
    [SerializeField]
    private NGUIGrid m_FinishedGrid;
    [SerializeField]
    private Expedition_Guild_UnFinishedItem m_Expedition_Guild_UnFinishedItem;

    [SerializeField]
    private GameObject m_UnFinishedExpeditionObj;
    [SerializeField]
    private GameObject m_GoExpeditionObj;
    [SerializeField]
    private GameObject m_FinishedExpeditionObj;

    [SerializeField]
    private NGUILabel m_ExpeditionFinishedNumLab;
    [SerializeField]
    private NGUILabel m_ExpeditionOnGoingNumLab;

    [SerializeField]
    private NGUIDraggablePanel m_GoPanel;
    [SerializeField]
    private NGUIDraggablePanel m_FinishedPanel;

    /// <summary>
    /// Static, so it is shared by every instance and outlives this panel.
    /// </summary>
    public static Dictionary<int, int> GuildExpeditionStatus = new Dictionary<int, int>();

    /// <summary>
    /// Star level used to pick the not-started task in InitUnFinishedExpeditionTask. It starts at 1
    /// and OnDestroy sets it to -1.
    /// </summary>
    public static int sStar = 1;



    /// <summary>
    /// Static task UUID of the last not-started task found. It is only written when a task is
    /// found, so it keeps its old value when none exists.
    /// </summary>
    public static long m_UnFinishedExpeditionID;

    List<ExpeditionGuildOnGoingItem> m_ExpeditionOnGoingList = new List<ExpeditionGuildOnGoingItem>();
    List<ExpeditionGuildFinishItem> m_ExpeditionFinishhList = new List<ExpeditionGuildFinishItem>();
    /// <summary>
    /// Each subscription here is removed in OnDestroy, so the singleton does not call back into a
    /// destroyed panel.
    /// </summary>
    void Start()
    {
        MenuObject.Instance.onHide += onHide;
        MenuObject.Instance.onUpdateGuildExpedition += onUpdateGuildExpedition;
        MenuObject.Instance.onCreateGuildExpedition += onCreateGuildExpedition;
        MenuObject.Instance.onLocUpdateGuildExpeditionTask += onLocUpdateGuildExpeditionTask;
        MenuObject.Instance.onGetGuildExpeditionReward += onGetGuildExpeditionReward;
        MenuObject.Instance.onRemoveUpdateGuildExpedition += onRemoveUpdateGuildExpedition;
        MenuObject.Instance.onDoubleGuildExpeditionReward += onDoubleGuildExpeditionReward;
        MenuObject.Instance.onJoinGuildExpedition += onJoinGuildExpedition;
        MenuObject.Instance.onJoinGuildExpeditionLimit += onJoinGuildExpeditionLimit;
        MenuObject.Instance.onClanMemberInfoUpdate += onClanMemberInfoUpdate;

        Panel_Top.Instance.ShowBottom(false);
        InputManager.Instance.Register(IBackDelegate);

        // Runs after the bottom bar is hidden and the back key is registered.
        Init();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onHide -= onHide;
        MenuObject.Instance.onUpdateGuildExpedition -= onUpdateGuildExpedition;
        MenuObject.Instance.onCreateGuildExpedition -= onCreateGuildExpedition;
        MenuObject.Instance.onLocUpdateGuildExpeditionTask -= onLocUpdateGuildExpeditionTask;
        MenuObject.Instance.onGetGuildExpeditionReward -= onGetGuildExpeditionReward;
        MenuObject.Instance.onRemoveUpdateGuildExpedition -= onRemoveUpdateGuildExpedition;
        MenuObject.Instance.onDoubleGuildExpeditionReward -= onDoubleGuildExpeditionReward;
        MenuObject.Instance.onJoinGuildExpedition -= onJoinGuildExpedition;
        MenuObject.Instance.onJoinGuildExpeditionLimit -= onJoinGuildExpeditionLimit;
        MenuObject.Instance.onClanMemberInfoUpdate -= onClanMemberInfoUpdate;

        InputManager.Instance.UnRegister(IBackDelegate);

        // Resets the shared star value when the panel goes away.
        sStar = -1;
    }

    /// <summary>
    /// Order matters: InitFinishedNum reads the two lists that InitExpeditionTaskGoAndFinished
    /// fills, so it must run last. InitTaskState(1) opens on the not-started tab.
    /// </summary>
    void Init()
    {
        InitUnFinishedExpeditionTask();
        InitExpeditionTaskGoAndFinished();
        InitDelegate();
        InitTaskState(1);
        InitFinishedNum();
    }



    void InitDelegate()
    {
        m_BackBtn.AddClickDelegate(BackDelegate);
        m_UnFinishedBtn.AddClickDelegate(UnFinishedDelegate);
        m_GoBtn.AddClickDelegate(GoDelegate);
        m_FinishedBtn.AddClickDelegate(FinishedDelegate);
    }

    /// <summary>
    /// A null task still goes to Set, so the slot is cleared when the current star has no
    /// not-started task.
    /// </summary>
    void InitUnFinishedExpeditionTask()
    {
        SGuildExpeditionTask _Task = FindCurrentUnFinishedTask(sStar);
        if (null != _Task)
        {
            m_UnFinishedExpeditionID = _Task.taskUUID;
        }
        m_Expedition_Guild_UnFinishedItem.Set(_Task);
    }

    /// <summary>
    /// Each count label's parent object works as a badge and is hidden when its count is zero.
    /// </summary>
    void InitFinishedNum()
    {
        int _FinishedNum = m_ExpeditionFinishhList.Count;
        m_ExpeditionFinishedNumLab.text = "" + _FinishedNum;
        NGUITools.SetActive(m_ExpeditionFinishedNumLab.transform.parent.gameObject, _FinishedNum == 0 ? false : true);

        int _GoNum = m_ExpeditionOnGoingList.Count;
        m_ExpeditionOnGoingNumLab.text = "" + _GoNum;
        NGUITools.SetActive(m_ExpeditionOnGoingNumLab.transform.parent.gameObject, _GoNum == 0 ? false : true);
    }
    /// <summary>
    /// Returns the gotReward flag of the local player's entry, true when it is nonzero. It returns
    /// false when the player has no entry or the map is empty.
    /// </summary>
    public static bool IsGetRewardTask(SGuildExpeditionTask _Task)
    {
        bool _Result = false;
        foreach (KeyValuePair<int, SGuildExpiditionCardInfo> _Pair in _Task.cardMap)
        {
            SGuildExpiditionCardInfo _Member = _Pair.Value;
            if (_Member.nickname.Equals(PlayerInfomation.Instance.NickName) && _Member.userID != 0 && _Member.cardInfo.ID != 0
                && _Member.cardInfo.slot != -1)
            {
                if (_Member.gotReward == 0)
                {
                    _Result = false;
                }
                else
                {
                    _Result = true;
                }
                break;
            }
        }
        return _Result;
    }
    /// <summary>
    /// The local player's reward multiplier, or 1 when the player has no entry in cardMap.
    /// </summary>
    public static int GetMultiply(SGuildExpeditionTask _Task)
    {
        int _Result = 1;
        foreach (KeyValuePair<int, SGuildExpiditionCardInfo> _Pair in _Task.cardMap)
        {
            SGuildExpiditionCardInfo _Member = _Pair.Value;
            if (_Member.nickname.Equals(PlayerInfomation.Instance.NickName) && _Member.userID != 0 && _Member.cardInfo.ID != 0
                && _Member.cardInfo.slot != -1)
            {
                _Result = _Member.multiply;
                break;
            }
        }
        return _Result;
    }
    /// <summary>
    /// A task that has not started (timeout 0) always counts as the player's. A started task counts
    /// only if the player has an entry in cardMap.
    /// </summary>
    public static bool IsMyGuildExpedition(SGuildExpeditionTask _Task)
    {
        bool _Result = true;
        if (_Task.timeout == 0)
        {
            return _Result;
        }
        _Result = false;
        foreach (KeyValuePair<int, SGuildExpiditionCardInfo> _Pair in _Task.cardMap)
        {
            SGuildExpiditionCardInfo _Member = _Pair.Value;
            if (_Member.nickname.Equals(PlayerInfomation.Instance.NickName) && _Member.userID != 0 && _Member.cardInfo.ID != 0
                && _Member.cardInfo.slot != -1)
            {
                _Result = true;
                break;
            }
        }
        return _Result;
    }
    /// <summary>
    /// Returns false only for a task that has not started and already holds the player's card.
    /// Every started task returns true.
    /// </summary>
    public static bool IsAddUnFinishedMyGuildExpedition(SGuildExpeditionTask _Task)
    { 
        bool _Result = true;
        if (_Task.timeout == 0)
        { 
            foreach (KeyValuePair<int, SGuildExpiditionCardInfo> _Pair in _Task.cardMap)
            {
                SGuildExpiditionCardInfo _Member = _Pair.Value;
                if (_Member.nickname.Equals(PlayerInfomation.Instance.NickName) && _Member.userID != 0 && _Member.cardInfo.ID != 0
                    && _Member.cardInfo.slot != -1)
                {
                    _Result = false;
                    break;
                }
            }
        }
        return _Result;
    }
    /// <summary>
    /// True for a null task, or when the player's entry has multiplier 1 or the player has no
    /// entry. A player multiplier other than 1 makes it false.
    /// </summary>
    public static bool IsCanDoubleReward(SGuildExpeditionTask _Task)
    {
        bool _Result = true;
        if (null == _Task)
        {
            return _Result;
        }
        foreach (KeyValuePair<int, SGuildExpiditionCardInfo> _Pair in _Task.cardMap)
        {
            SGuildExpiditionCardInfo _Member = _Pair.Value;
            if (_Member.nickname.Equals(PlayerInfomation.Instance.NickName) && _Member.userID != 0 && _Member.cardInfo.ID != 0
                && _Member.cardInfo.slot != -1 && _Member.multiply != 1)
            {
                _Result = false;
                break;
            }
        }
        return _Result;
    }
    /// <summary>
    /// Rounds the remaining time up in steps of 60. Example: timeout 1125, now 1000, gives diff
    /// 125, then 125/60 = 2, and the remainder 5 adds 1 for a result of 3.
    /// </summary>
    public static int FinishedTaskNeedTime(SGuildExpeditionTask _Task)
    {
        int _Result = 0;
        long _DiffTime = _Task.timeout - SyncTime.GetSystemTimeLong();
        long _ResultTime = _DiffTime / 60 + (_DiffTime % 60 == 0 ? 0 : 1);
        _Result = (int)_ResultTime;
        return _Result;
    }

    /// <summary>
    /// Sorts every started task by timeout: timeout 0 (not started) is skipped, timeout at or
    /// before now goes to the finished grid and a later timeout goes to the ongoing grid. It does
    /// not filter by IsMyGuildExpedition.
    /// </summary>
    void InitExpeditionTaskGoAndFinished()
    {
        foreach (KeyValuePair<long, SGuildExpeditionTask> _Pair in PlayerInfomation.Instance.guildExpeditionMap)
        {
            SGuildExpeditionTask _ExpeditionTask = _Pair.Value;
            long _TaskUUID = _Pair.Key;
            if (0 == _ExpeditionTask.timeout)
            {
                continue;
            }
            else if (_ExpeditionTask.timeout <= SyncTime.GetSystemTimeLong())
            {
                GameObject _GameObject = NGUITools.AddChild(m_FinishedGrid.gameObject, m_FinishedPrefab);
                ExpeditionGuildFinishItem _OnGoingItem = _GameObject.GetComponent<ExpeditionGuildFinishItem>();
                _OnGoingItem.Set(_ExpeditionTask);
                m_ExpeditionFinishhList.Add(_OnGoingItem);
                // Names the object by timeout, zero-padded to 11 digits, so 1234 becomes
                // "00000001234".
                _GameObject.name = string.Format("{0:00000000000}", _ExpeditionTask.timeout);
            }
            else if (_ExpeditionTask.timeout > SyncTime.GetSystemTimeLong())
            {
                GameObject _GameObject = NGUITools.AddChild(m_GoGrid.gameObject, m_GoPrefab);
                ExpeditionGuildOnGoingItem _OnGoingItem = _GameObject.GetComponent<ExpeditionGuildOnGoingItem>();
                _OnGoingItem.Set(_ExpeditionTask);
                m_ExpeditionOnGoingList.Add(_OnGoingItem);
            }
        }
    }


    /// <summary>
    /// Returns the last task in enumeration order with a matching star and timeout 0. It returns
    /// null when none match or the map is null.
    /// </summary>
    SGuildExpeditionTask FindCurrentUnFinishedTask(int star)
    {
        if (PlayerInfomation.Instance.guildExpeditionMap == null)
        {
            return null;
        }
        SGuildExpeditionTask _ExpeditionTask = null;
        foreach (KeyValuePair<long, SGuildExpeditionTask> _Pair in PlayerInfomation.Instance.guildExpeditionMap)
        {
            SGuildExpeditionTask _Task = _Pair.Value;
            if (_Task.star == star && _Task.timeout == 0)
            {
                _ExpeditionTask = _Task;
            }
        }
        return _ExpeditionTask;
    }

    /// <summary>
    /// Index 1, 2 or 3 keeps that section at the origin and moves the other two to -6000. Any other
    /// index moves all three away.
    /// </summary>
    void InitTaskState(int _Index)
    {
        m_UnFinishedExpeditionObj.transform.localPosition = new Vector3(1 == _Index ? 0 : -6000, 1 == _Index ? 0 : -6000, 0);
        m_GoExpeditionObj.transform.localPosition = new Vector3(2 == _Index ? 0 : -6000, 2 == _Index ? 0 : -6000, 0);
        m_FinishedExpeditionObj.transform.localPosition = new Vector3(3 == _Index ? 0 : -6000, 3 == _Index ? 0 : -6000, 0);
    }

    void BackDelegate(GameObject _Obj)
    {
        IBackDelegate();
    }

    /// <summary>
    /// Also registered with InputManager, so the system back key behaves like the back button. A
    /// player with no clan goes to the empty guild home, and a player in a clan goes to the
    /// liveness detail panel.
    /// </summary>
    void IBackDelegate()
    {
        if (PlayerInfomation.Instance.Clan == null)
        {
            MenuObject.Instance.On_CloseGiftHome();
            PanelManagerCtrl.BringIn("GuildHomeEmpty_Panel");
        }
        else
        {
            PanelManagerCtrl.BringIn("GuildLivenessDetailInfo_Panel");
        }
    }

    void UnFinishedDelegate(GameObject _Obj)
    {
        InitTaskState(1);
    }

    void GoDelegate(GameObject _Obj)
    {
        InitTaskState(2);
    }

    void FinishedDelegate(GameObject _Obj)
    {
        InitTaskState(3);
    }

    /// <summary>
    /// Hides the panel by moving it to -6000 rather than deactivating it.
    /// </summary>
    void onHide(bool flag)
    {
        Panel_Top.Instance.ShowBottom(false);
        this.transform.localPosition = new Vector3(flag ? 0 : -6000, flag ? 0 : -6000, 0);
    }

    /// <summary>
    /// Removes at most one item whose ID matches. The counts are refreshed even when nothing
    /// matched.
    /// </summary>
    void OnRemoveSingleOnGoing(SGuildExpeditionTask taskData)
    {
        for (int i = 0, max = m_ExpeditionOnGoingList.Count; i < max; ++i)
        {
            ExpeditionGuildOnGoingItem _Item = m_ExpeditionOnGoingList[i];
            if (_Item.EqualsID(taskData.taskUUID))
            {
                m_ExpeditionOnGoingList.Remove(_Item);
                // Destroy takes effect at the end of the frame, so the item is unparented first to
                // keep Reposition from laying it out again.
                _Item.transform.parent = null;
                m_GoGrid.Reposition();
                Destroy(_Item.gameObject);
                break;
            }
        }
        InitFinishedNum();
    }

    /// <summary>
    /// Adds one item, named by its padded timeout like the items built in
    /// InitExpeditionTaskGoAndFinished.
    /// </summary>
    void OnAddSingleOnGoing(SGuildExpeditionTask taskData)
    {
        GameObject _GameObject = NGUITools.AddChild(m_GoGrid.gameObject, m_GoPrefab);
        ExpeditionGuildOnGoingItem _OnGoingItem = _GameObject.GetComponent<ExpeditionGuildOnGoingItem>();
        _OnGoingItem.Set(taskData);
        m_ExpeditionOnGoingList.Add(_OnGoingItem);
        _GameObject.name = string.Format("{0:00000000000}", taskData.timeout);
        m_GoGrid.Reposition();
        InitFinishedNum();
    }

    void OnAddSingleFinished(SGuildExpeditionTask taskData)
    {
        GameObject _GameObject = NGUITools.AddChild(m_FinishedGrid.gameObject, m_FinishedPrefab.gameObject);
        ExpeditionGuildFinishItem _FinishedItem = _GameObject.GetComponent<ExpeditionGuildFinishItem>();
        _FinishedItem.Set(taskData);
        m_ExpeditionFinishhList.Add(_FinishedItem);
        m_FinishedGrid.Reposition();
        InitFinishedNum();
    }

    /// <summary>
    /// Drops every finished item whose task ID is no longer in guildExpeditionMap, after the map
    /// has lost rewarded tasks. The loop runs backward so RemoveAt does not shift entries it has
    /// not yet visited.
    /// </summary>
    void onGetGuildExpeditionReward()
    {
        for (int i = m_ExpeditionFinishhList.Count - 1; i >= 0; --i)
        {
            ExpeditionGuildFinishItem _Item = m_ExpeditionFinishhList[i];
            if(PlayerInfomation.Instance.guildExpeditionMap.ContainsKey(_Item.GetID()))
            {
                continue;
            }
            m_ExpeditionFinishhList.RemoveAt(i);
            Destroy(_Item.gameObject);
            _Item.gameObject.transform.parent = null;
        }
        m_FinishedGrid.Reposition();
        InitFinishedNum();
        m_GoPanel.ResetPosition();
        m_FinishedPanel.ResetPosition();
    }

    /// <summary>
    /// If the removed task is the one in the not-started slot, the slot is cleared and the method
    /// returns without touching the grids or counts.
    /// </summary>
    void onRemoveUpdateGuildExpedition(SGuildExpeditionTask _SGuildExpeditionTask)
    {
        if (m_Expedition_Guild_UnFinishedItem.EqualsID(_SGuildExpeditionTask.taskUUID))
        {
            m_Expedition_Guild_UnFinishedItem.Set(null);
            return;
        }
        for (int i = m_ExpeditionFinishhList.Count - 1; i >= 0; --i)
        {
            ExpeditionGuildFinishItem _Item = m_ExpeditionFinishhList[i];
            if (_Item.EqualsID(_SGuildExpeditionTask.taskUUID))
            {
                m_ExpeditionFinishhList.RemoveAt(i);
                Destroy(_Item.gameObject);
                _Item.gameObject.transform.parent = null;
                break;
            }
        }
        m_FinishedGrid.Reposition();
        InitFinishedNum();
        m_GoPanel.ResetPosition();
        m_FinishedPanel.ResetPosition();
    }

    /// <summary>
    /// When the not-started task gets a nonzero timeout it has begun. The slot is cleared, and the
    /// task moves to the ongoing grid only if the player takes part. With timeout still 0, the slot
    /// just shows the new data.
    /// </summary>
    void onUpdateGuildExpedition(SGuildExpeditionTask guildExpedition)
    {
        if (m_Expedition_Guild_UnFinishedItem.EqualsID(guildExpedition.taskUUID))
        {
            if (guildExpedition.timeout != 0)
            {
                m_Expedition_Guild_UnFinishedItem.Set(null);
                if (IsMyGuildExpedition(guildExpedition))
                {
                    OnAddSingleOnGoing(guildExpedition);
                }
            }
            else
            {
                m_Expedition_Guild_UnFinishedItem.Set(guildExpedition);
            }
        }
        // Runs in every case, so a task just added above also receives UpdateInfo.
        for (int i = 0; i < m_ExpeditionOnGoingList.Count; ++i)
        {
            ExpeditionGuildOnGoingItem _Item = m_ExpeditionOnGoingList[i];
            if (_Item.EqualsID(guildExpedition.taskUUID))
            {
                _Item.UpdateInfo(guildExpedition);
            }
        }
    }

    void onCreateGuildExpedition()
    {
        InitUnFinishedExpeditionTask();
    }

    /// <summary>
    /// Moves a task whose time is up from the ongoing grid to the finished grid. Both draggable
    /// panels are then reset.
    /// </summary>
    void onLocUpdateGuildExpeditionTask(SGuildExpeditionTask taskData)
    {
        OnRemoveSingleOnGoing(taskData);
        OnAddSingleFinished(taskData);
        m_GoGrid.Reposition();
        m_FinishedGrid.Reposition();
        m_GoPanel.ResetPosition();
        m_FinishedPanel.ResetPosition();
    }

    void onJoinGuildExpedition()
    {

    }

    void onJoinGuildExpeditionLimit()
    {
        // The confirm text is formatted with GameEnum.JoinGuildExpeditionCost as its argument.
        PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("UI_JoinGuildExpeditionLimit"), GameEnum.JoinGuildExpeditionCost), onPopJoinGuildExpeditionLimit);
    }
    public void onClanMemberInfoUpdate(long MemberId)
    {
        // Only updates the slot when the player belongs to a clan and the changed member is the
        // player.
        if (PlayerInfomation.Instance.Clan != null && MemberId == PlayerInfomation.Instance.CharacterID)
        {
            m_Expedition_Guild_UnFinishedItem.UpdateClanInfo();
        }
    }

    void onPopJoinGuildExpeditionLimit(PopupEndResult _Result)
    {
        // Only the confirm result shows the wait indicator and sends the request to buy more
        // joins.
        if (_Result == PopupEndResult.confirm)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyGuildExpeditionNumReq());
        }
    }

    /// <summary>
    /// Every ongoing item refreshes its double-reward display. Finished items are not touched.
    /// </summary>
    void onDoubleGuildExpeditionReward()
    {
        for (int i = 0, max = m_ExpeditionOnGoingList.Count; i < max; ++i)
        {
            ExpeditionGuildOnGoingItem _Item = m_ExpeditionOnGoingList[i];
            _Item.UpdateDoubleInfo();
        }
    }

}
