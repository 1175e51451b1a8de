/*
 * Drives the expedition screen, which has three tabbed lists (unfinished, ongoing, finished) and
 * day and week star-reward buttons. Start subscribes handlers to MenuObject events and builds the
 * lists from PlayerInfomation data, and OnDestroy removes the same handlers. The event handlers
 * then add, move, update or remove list items by star or task UUID. A reward claim stores its kind
 * in the static mExpeditionStarRewardType before the request is sent, so the result handler can
 * choose between a dialog and a popup. The NewCard coroutine then shows each new card in turn and
 * waits on the static flagPause, which the card dialog's end callback clears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Panel_Expedition : MonoBehaviour
{
    /// <summary>
    /// Holds the rewards for the NewCard coroutine. Each reward result clears it and adds that
    /// single reward.
    /// </summary>
    private List<itemInfoSimple> tRewardList = new List<itemInfoSimple>();
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null while no panel is alive.
    /// </summary>
    public static Panel_Expedition Instance = null;
    /// <summary>
    /// Static, so it is shared by every instance. The claim methods set it just before sending the
    /// request, and onGetExpeditionRewardResult reads it to pick the day or week branch.
    /// </summary>
    public static EExpeditionStarRewardType mExpeditionStarRewardType = new EExpeditionStarRewardType(EExpeditionStarRewardType.eESRT_DAY);

    /// <summary>
    /// Finished-task count. InitFinishedNum hides this label's parent object when the count is
    /// zero.
    /// </summary>
    [SerializeField]
    private NGUILabel m_ExpeditionFinishedNumLab;
    [SerializeField]
    private NGUILabel m_ExpeditionOnGoingNumLab;

    [SerializeField]
    private XUIButton m_BackBtn;
    [SerializeField]
    private XUIButton m_UnFinishBtn;
    [SerializeField]
    private XUIButton m_OnGoingBtn;
    [SerializeField]
    private XUIButton m_FinishedBtn;
    [SerializeField]
    private NGUIGrid m_UnFinishGrid;
    [SerializeField]
    private NGUIGrid m_OnGoingGrid;
    [SerializeField]
    private NGUIGrid m_FinishedGrid;

    /// <summary>
    /// These lists track the item components created under the three grids. Handlers search them by
    /// star or task UUID, and their counts feed the badge labels.
    /// </summary>
    private List<ExpeditionUnFinishItem> m_ExpeditionUnFinishList = new List<ExpeditionUnFinishItem>();
    private List<ExpeditionOnGoingItem> m_ExpeditionOnGoingList = new List<ExpeditionOnGoingItem>();
    private List<ExpeditionFinishItem> m_ExpeditionFinishhList = new List<ExpeditionFinishItem>();


    [SerializeField]
    ExpeditionUnFinishItem m_UnFinishPrefab;
    [SerializeField]
    ExpeditionOnGoingItem m_OnGoingPrefab;
    [SerializeField]
    ExpeditionFinishItem m_FinishPrefab;

    /// <summary>
    /// SwitchState uses these by index: 0 is unfinished, 1 is ongoing and 2 is finished, matching
    /// the tab delegates. The inspector order must follow that mapping.
    /// </summary>
    [SerializeField]
    List<GameObject> m_ListObj;

    [SerializeField]
    private NGUILabel m_SmallRewardNum;
    [SerializeField]
    private NGUILabel m_BigRewardNum;

    [SerializeField]
    private XUIButton m_SmallRewardBtn;
    [SerializeField]
    private XUIButton m_BigRewardBtn;

    [SerializeField]
    private NGUITexture m_SmallIcon;
    [SerializeField]
    private NGUITexture m_BigIcon;

    /// <summary>
    /// Star thresholds currently targeted by the day and week rewards, as computed by
    /// InitDayReward. They are also the star value sent in the claim request.
    /// </summary>
    public int MaxDayStar = 0;
    public int MaxWeekStar = 0;
    /// <summary>
    /// Static pause flag for NewCard. It is set after the card dialog opens and cleared by
    /// OnEndNewCard when that dialog ends.
    /// </summary>
    public static bool flagPause = false;

    void Awake()
    {
        Instance = this;
        m_IsHide = true;
    }

    void Start()
    {
        // Each handler added here is removed in OnDestroy. Removing a new delegate instance works
        // because delegate equality compares target and method.
        MenuObject.Instance.onUpdateExpeditionData += new MenuObject.on_AddExpeditionData(onAddExpeditionData);
        MenuObject.Instance.onUpdateExpeditionTask += new MenuObject.on_UpdateExpeditionTask(onUpdateExpeditionTask);
        MenuObject.Instance.onLocUpdateExpeditionTask += new MenuObject.on_LocUpdateExpeditionTask(onLocUpdateExpeditionTask);
        MenuObject.Instance.onUpdateExpeditionStarNum += new MenuObject.voidDelegate(InitReward);
        MenuObject.Instance.onGetExpeditionRewardResult += new MenuObject.on_GetExpeditionRewardResult(onGetExpeditionRewardResult);
        MenuObject.Instance.onSubmitExpeditionOk += new MenuObject.voidDelegate(onSubmitExpeditionOk);
        MenuObject.Instance.onSubmitExpeditionReq += new MenuObject.on_SubmitExpeditionReq(onSubmitExpeditionReq);

        Panel_Top.Instance.ShowBottom(true);

        // The same close path runs for the hardware back input and for the back button.
        InputManager.Instance.Register(IBackDelegate);

        Init();
        // Pairs with SaveNewCard in the reward result handler and the SaveOldCard call at the end
        // of NewCard.
        PlayerInfoDataTool.SaveOldCard();
    }

    /// <summary>
    /// True only during NewCard's one-second wait after locking the camera. It lets OnDestroy
    /// release the lock if the panel is destroyed mid-wait.
    /// </summary>
    private bool m_CameraLocked;

    void OnDestroy()
    {
        MenuObject.Instance.onUpdateExpeditionData -= new MenuObject.on_AddExpeditionData(onAddExpeditionData);
        MenuObject.Instance.onUpdateExpeditionTask -= new MenuObject.on_UpdateExpeditionTask(onUpdateExpeditionTask);
        MenuObject.Instance.onLocUpdateExpeditionTask -= new MenuObject.on_LocUpdateExpeditionTask(onLocUpdateExpeditionTask);
        MenuObject.Instance.onUpdateExpeditionStarNum -= new MenuObject.voidDelegate(InitReward);
        MenuObject.Instance.onGetExpeditionRewardResult -= new MenuObject.on_GetExpeditionRewardResult(onGetExpeditionRewardResult);
        MenuObject.Instance.onSubmitExpeditionOk -= new MenuObject.voidDelegate(onSubmitExpeditionOk);
        MenuObject.Instance.onSubmitExpeditionReq -= new MenuObject.on_SubmitExpeditionReq(onSubmitExpeditionReq);

        // Panel_Top may already be gone during scene teardown, so it is null-checked here.
        // MenuObject and InputManager are used without a check.
        if (Panel_Top.Instance != null)
        {
            Panel_Top.Instance.ShowBottom(true);
        }

        InputManager.Instance.UnRegister(IBackDelegate);

        Instance = null;
        // Releases the camera lock that NewCard would have cleared had its wait completed.
        if (m_CameraLocked)
            CameraTool.Lock(false);
    }

    void Init()
    {
        // Opens on the unfinished tab before any list is built.
        SwitchState(0);

        m_UnFinishBtn.AddClickDelegate(UnFinishListDelegate);
        m_OnGoingBtn.AddClickDelegate(OngoingDelegate);
        m_FinishedBtn.AddClickDelegate(FinishedDelegate);
        m_BackBtn.AddClickDelegate(BackDelegate);

        m_SmallRewardBtn.AddClickDelegate(SmallRewardDelegate);
        m_BigRewardBtn.AddClickDelegate(BigRewardDelegate);

        ResourceManager.LoadTexture(m_SmallIcon, "xiang_2");
        ResourceManager.LoadTexture(m_BigIcon, "xiang_3");

        // Builds rewards, list items and count badges, in that order.
        InitInfo();
    }

    void BackDelegate(GameObject gObj)
    {
        IBackDelegate();
    }

    void IBackDelegate()
    {
        MenuObject.Instance.On_CloseGiftHome();
        PanelManagerCtrl.BringIn("PVPStart_Panel");
    }

    /// <summary>
    /// Day claim, sent directly with no confirmation dialog. It stops when stars are below
    /// MaxDayStar, or when they equal it and that threshold is already claimed. It also stops
    /// silently when the key from GetExpeditionMaxStar(true) is already claimed. That last check
    /// covers the all-claimed case, where MaxDayStar stays on the last claimed threshold and the
    /// star count may exceed it.
    /// </summary>
    void SmallRewardDelegate(GameObject gObj)
    {
        int tMaxStar = this.MaxDayStar;

        if (PlayerInfomation.Instance.ExpeditionTaskData == null)
        {
            return;
        }

        if (PlayerInfomation.Instance.ExpeditionTaskData.dayStarNum < tMaxStar)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tCannotExpeditionReceiveReward"));
            return;
        }

        if (PlayerInfomation.Instance.ExpeditionTaskData.dayStarNum == tMaxStar)
        {
            if (PlayerInfomation.Instance.ExpeditionTaskData.dayStarRec.ContainsKey(tMaxStar))
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tAlreadyReceiveReward"));
                return;
            }
        }

        if (PlayerInfomation.Instance.ExpeditionTaskData.dayStarRec.ContainsKey(DataManager.Instance.GetExpeditionMaxStar(true)))
        {
            return;
        }

        // Must be set before sending, because the result handler reads this static to choose its
        // branch.
        mExpeditionStarRewardType.Set(EExpeditionStarRewardType.eESRT_DAY);
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetExpeditionRewardReq(mExpeditionStarRewardType, tMaxStar));
    }

    /// <summary>
    /// Week claim. Unlike the day claim, it first opens a dialog listing weekReward, and isCanPush
    /// is true only when the threshold is reached and not yet claimed.
    /// </summary>
    void BigRewardDelegate(GameObject gObj)
    {
        if (PlayerInfomation.Instance.ExpeditionTaskData == null)
        {
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(new EServerErrorType(EServerErrorType.eEST_SendRequestFail)));
            return;
        }
        int tMaxStar = this.MaxWeekStar;
        bool isCanPush = false;
        if (PlayerInfomation.Instance.ExpeditionTaskData.weekStarNum >= tMaxStar && !PlayerInfomation.Instance.ExpeditionTaskData.weekStarRec.ContainsKey(tMaxStar))
        {
            isCanPush = true;
        }

        // When the key from GetExpeditionMaxStar(false) is already claimed, the dialog opens with
        // no callback and in its received state. Otherwise WeekRewardDelegate is passed as the
        // callback and sends the request.
        if (PlayerInfomation.Instance.ExpeditionTaskData.weekStarRec.ContainsKey(DataManager.Instance.GetExpeditionMaxStar(false)))
        {
            isCanPush = false;
            PanelManagerCtrl.ShowDialog("ExpeditionReward_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_ShowItem>("ExpeditionReward_Dlg").Set(isCanPush, StringLoc.Loc("tReward"), PlayerInfomation.Instance.ExpeditionTaskData.weekReward, null);
            PanelManagerCtrl.GetDialogComponent<Panel_ShowItem>("ExpeditionReward_Dlg").ShowReceive();
        }
        else
        {
            PanelManagerCtrl.ShowDialog("ExpeditionReward_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_ShowItem>("ExpeditionReward_Dlg").Set(isCanPush, StringLoc.Loc("tReward"), PlayerInfomation.Instance.ExpeditionTaskData.weekReward, WeekRewardDelegate);
        }


    }

    /// <summary>
    /// Callback from the week reward dialog. It repeats the day-style checks, and each failure
    /// popup closes the reward dialog when dismissed.
    /// </summary>
    void WeekRewardDelegate()
    {
        int tMaxStar = this.MaxWeekStar;

        if (PlayerInfomation.Instance.ExpeditionTaskData == null)
        {
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(new EServerErrorType(EServerErrorType.eEST_SendRequestFail)), CloseRewardDlg);
            return;
        }

        if (PlayerInfomation.Instance.ExpeditionTaskData.weekStarNum < tMaxStar)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tCannotExpeditionReceiveReward"), CloseRewardDlg);
            return;
        }

        if (PlayerInfomation.Instance.ExpeditionTaskData.weekStarNum == tMaxStar)
        {
            if (PlayerInfomation.Instance.ExpeditionTaskData.weekStarRec.ContainsKey(tMaxStar))
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tAlreadyReceiveReward"), CloseRewardDlg);
                return;
            }
        }

        mExpeditionStarRewardType.Set(EExpeditionStarRewardType.eESRT_WEEK);
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetExpeditionRewardReq(mExpeditionStarRewardType, tMaxStar));
    }

    void CloseRewardDlg(PopupEndResult result)
    {
        PanelManagerCtrl.DestroyDialog("ExpeditionReward_Dlg");
    }

    void UnFinishListDelegate(GameObject gObj)
    {
        SwitchState(0);
    }

    void OngoingDelegate(GameObject gObj)
    {
        SwitchState(1);
    }

    void FinishedDelegate(GameObject gObj)
    {
        SwitchState(2);
    }


    /// <summary>
    /// Moves the chosen list to the origin and every other list to x = -6000 instead of
    /// deactivating them. A tFlag outside 0..Count-1 moves all lists away.
    /// </summary>
    void SwitchState(int tFlag)
    {
        for (int i = 0, imax = m_ListObj.Count; i < imax; i++)
        {
            if (i == tFlag)
            {
                m_ListObj[i].transform.localPosition = new Vector3(0, 0, 0);
            }
            else
            {
                m_ListObj[i].transform.localPosition = new Vector3(-6000, 0, 0);
            }
        }
    }

    void InitInfo()
    {
        InitReward();
        InitCreateItem();
        InitFinishedNum();
    }


    /// <summary>
    /// Updates both badges: finished first, then ongoing. Each is rebuilt from the tracking list
    /// counts, e.g. 3 finished shows "3" with its parent active, and 0 hides the parent.
    /// </summary>
    void InitFinishedNum()
    {
        int tNum = m_ExpeditionFinishhList.Count;
        {
            m_ExpeditionFinishedNumLab.text = (tNum).ToString();
            NGUITools.SetActive(m_ExpeditionFinishedNumLab.transform.parent.gameObject, tNum != 0);
        }

        tNum = m_ExpeditionOnGoingList.Count;
        {
            m_ExpeditionOnGoingNumLab.text = (tNum).ToString();
            NGUITools.SetActive(m_ExpeditionOnGoingNumLab.transform.parent.gameObject, tNum != 0);
        }
    }

    /// <summary>
    /// Also bound to onUpdateExpeditionStarNum. When ExpeditionTaskData is null, both thresholds
    /// and labels keep their previous values.
    /// </summary>
    void InitReward()
    {
        if (PlayerInfomation.Instance.ExpeditionTaskData != null)
            MaxDayStar = InitDayReward(m_SmallRewardNum, PlayerInfomation.Instance.ExpeditionTaskData.dayStarNum, DataManager.Instance.ExpeditionDayStar, PlayerInfomation.Instance.ExpeditionTaskData.dayStarRec);

        if (PlayerInfomation.Instance.ExpeditionTaskData != null)
            MaxWeekStar = InitDayReward(m_BigRewardNum, PlayerInfomation.Instance.ExpeditionTaskData.weekStarNum, DataManager.Instance.ExpeditionWeekStar, PlayerInfomation.Instance.ExpeditionTaskData.weekStarRec);

        InitRewardState();
    }

    /// <summary>
    /// The effect plays on a button only when its stars have reached the current threshold and that
    /// threshold is not in the claimed map. Otherwise the effect is emptied.
    /// </summary>
    void InitRewardState()
    {
        if (PlayerInfomation.Instance.ExpeditionTaskData != null)
        {
            if (MaxDayStar <= PlayerInfomation.Instance.ExpeditionTaskData.dayStarNum
                && !PlayerInfomation.Instance.ExpeditionTaskData.dayStarRec.ContainsKey(MaxDayStar))
            {
                m_SmallRewardBtn.GetComponent<PlayVfxItem>().StartVfxDestroy(999999);
            }
            else
            {
                m_SmallRewardBtn.GetComponent<PlayVfxItem>().MakeEmpty();
            }
        }

        if (PlayerInfomation.Instance.ExpeditionTaskData != null)
        {
            if (MaxWeekStar <= PlayerInfomation.Instance.ExpeditionTaskData.weekStarNum
                && !PlayerInfomation.Instance.ExpeditionTaskData.weekStarRec.ContainsKey(MaxWeekStar))
            {
                m_BigRewardBtn.GetComponent<PlayVfxItem>().StartVfxDestroy(999999);
            }
            else
            {
                m_BigRewardBtn.GetComponent<PlayVfxItem>().MakeEmpty();
            }
        }
    }

    /// <summary>
    /// The day branch opens the reward dialog, and its callback starts NewCard. The week branch
    /// shows an OK popup, and NewCard runs only if that popup ends with PER_Ok.
    /// </summary>
    void onGetExpeditionRewardResult(itemInfoSimple reward)
    {
        PlayerInfoDataTool.SaveNewCard();
        tRewardList.Clear();
        tRewardList.Add(reward);

        // Refreshes the thresholds and labels after the claim so the buttons move on to the next
        // threshold.
        InitReward();
        if (mExpeditionStarRewardType.Get() == EExpeditionStarRewardType.eESRT_DAY)
        {
            PanelManagerCtrl.ShowDialog("ExpeditionReward_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_ShowItem>("ExpeditionReward_Dlg").Set(true, StringLoc.Loc("tReward"), reward, SmallShowNewCard);
        }
        else if (mExpeditionStarRewardType.Get() == EExpeditionStarRewardType.eESRT_WEEK)
        {
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(new EServerErrorType(EServerErrorType.eEST_OK)), ShowNewCardDelegate);
        }
    }

    /// <summary>
    /// Walks tRewardList and, for each item that is a card key whose CardInfo CanEquip, shows
    /// NewCard_Dlg. It then waits frame by frame until flagPause clears before moving to the next
    /// reward. Other rewards pass straight through, because flagPause is normally false.
    /// </summary>
    IEnumerator NewCard()
    {
        for (int i = 0; i < tRewardList.Count; i++)
        {
            if (DataManager.Instance.CardData.ContainsKey(tRewardList[i].itemID))
            {
                CardInfo tInfo = new CardInfo(tRewardList[i].itemID);
                if (tInfo.CanEquip)
                {
                    // The camera is locked only during the one-second wait. m_CameraLocked mirrors
                    // the lock so OnDestroy can undo it.
                    CameraTool.Lock(true);
                    m_CameraLocked = true;
                    yield return new WaitForSeconds(1f);
                    Hide(0);
                    Panel_Top.Instance.Hide();
                    PanelManagerCtrl.ShowDialog("NewCard_Dlg");
                    // The dialog's flag is true only when the id is in NewList and the card is not
                    // a fragment.
                    if(PlayerInfoDataTool.NewList.ContainsKey(tRewardList[i].itemID) && !tInfo.IsFragment)
                    {
                        PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(tRewardList[i].itemID, "Panel_Expedition", true);
                    }
                    else
                    {
                        PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(tRewardList[i].itemID, "Panel_Expedition", false);
                    }
                    PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").onEnd += OnEndNewCard;
                    // The flag is set after the dialog opens and onEnd is hooked, and OnEndNewCard
                    // clears it.
                    flagPause = true;
                    CameraTool.Lock(false);
                    m_CameraLocked = false;
                }
            }

            // Polls once per frame. Since flagPause is static, any code that sets it also stalls
            // this loop.
            while (flagPause)
            {
                yield return 0;
            }

        }
        // Takes a new snapshot once all rewards are shown, as Start does.
        PlayerInfoDataTool.SaveOldCard();
    }

    void OnEndNewCard()
    {
        flagPause = false;
    }

    void ShowNewCardDelegate(PopupEndResult result)
    {
        if (result == PopupEndResult.PER_Ok)
        {
            StartCoroutine(NewCard());
        }
    }

    void SmallShowNewCard()
    {
        StartCoroutine(NewCard());
    }


    /// <summary>
    /// Relies on onSubmitExpeditionReq having stored the reward, cards and friend account first.
    /// With no stored reward it shows a plain OK popup.
    /// </summary>
    void onSubmitExpeditionOk()
    {
        if (ExpeditionReward == null)
        {
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(new EServerErrorType(EServerErrorType.eEST_OK)));
            return;
        }
        PanelManagerCtrl.ShowDialog("ExpeditionSubResult_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_ExpeditionSubResult>("ExpeditionSubResult_Dlg").Set(ExpeditionReward, mSlotVecList, mFriendAccount);
    }
    itemInfoSimple ExpeditionReward = null;
    List<CardInfo> mSlotVecList = new List<CardInfo>();
    string mFriendAccount = string.Empty;
    /// <summary>
    /// Converts slot indices to CardInfo through PlayerInfomation.CardData, then pads with null up
    /// to four entries. For example, slots [3, 7] give [card 3, card 7, null, null]. More than four
    /// slots are kept as they are.
    /// </summary>
    void onSubmitExpeditionReq(itemInfoSimple pReward, vectorInt slotVec, string friendAccount)
    {
        ExpeditionReward = pReward;
        mSlotVecList.Clear();
        for (int i = 0, imax = slotVec.Count; i < imax; i++)
        {
            CardInfo tInfo = PlayerInfomation.Instance.CardData[(int)slotVec[i]];
            mSlotVecList.Add(tInfo);
        }
        for (int i = mSlotVecList.Count; i < 4; i++)
        {
            mSlotVecList.Add(null);
        }
        Debug.LogError("mSlotVecList:" + mSlotVecList.Count);
        mFriendAccount = friendAccount;
    }

    /// <summary>
    /// Returns the smallest threshold key greater than the highest claimed key, or the largest key
    /// when none is greater. It also writes "current/threshold" to the label. For example, keys {5,
    /// 10, 20}, claimed {5} and current 8 give rec 5 and the label "8/10 [Xing]", and return 10.
    /// With all three claimed it returns 20.
    /// </summary>
    int InitDayReward(NGUILabel pLable, int pCurrStart, Dictionary<int, int> pDictionary, mapIntInt pDicRewardRec)
    {
        List<int> lsit = new List<int>(pDictionary.Keys);
        lsit.Sort();

        // Stays 0 when nothing is claimed, so the first threshold above 0 is chosen.
        int rec = 0;

        foreach (KeyValuePair<int, int> item in pDicRewardRec)
        {
            int ii = item.Key;
            if (ii > rec)
            {
                rec = ii;
            }
        }

        // Starts from the largest key as the fallback. An empty threshold dictionary makes this
        // index throw.
        int tNextID = lsit[lsit.Count - 1];
        for (int i = 0, imax = lsit.Count; i < imax; i++)
        {
            int ID = lsit[i];

            if (ID > rec)
            {
                if (tNextID >= ID)
                {
                    tNextID = ID;
                }
            }
        }

        int tcurr = pCurrStart;
        int tMaxStar = tNextID;

        pLable.text = string.Format("{0}/{1} [Xing]", tcurr, tMaxStar);

        return tMaxStar;
    }

    /// <summary>
    /// Creates one unfinished item under the grid and records it. The star is zero-padded in the
    /// name, e.g. star 3 gives "__star03", so name order matches star order below 100.
    /// </summary>
    void CreateUnFinished(SExpeditionReset tSExpeditionReset)
    {
        GameObject tIem = NGUITools.AddChild(m_UnFinishGrid.gameObject, m_UnFinishPrefab.gameObject);
        ExpeditionUnFinishItem tExpeditionUnFinishItem = tIem.GetComponent<ExpeditionUnFinishItem>();
        tExpeditionUnFinishItem.Set(tSExpeditionReset);
        m_ExpeditionUnFinishList.Add(tExpeditionUnFinishItem);

        tIem.name = string.Format("__star{0:00}", tSExpeditionReset.star);
    }

    /// <summary>
    /// Clears only the tracking lists and does not destroy grid children, so it suits the single
    /// call from Init. Unfinished entries are sorted by star ascending before creation.
    /// </summary>
    void InitCreateItem()
    {
        if (PlayerInfomation.Instance.ExpeditionData != null)
        {
            m_ExpeditionUnFinishList.Clear();
            List<SExpeditionReset> list = new List<SExpeditionReset>(PlayerInfomation.Instance.ExpeditionData.Values);
            list.Sort((a, b) =>
            {
                return a.star.CompareTo(b.star);
            });

            foreach (SExpeditionReset tSExpeditionReset in list)
            {
                CreateUnFinished(tSExpeditionReset);
            }
            m_UnFinishGrid.Reposition();
        }

        if (PlayerInfomation.Instance.ExpeditionTaskData != null)
        {
            m_ExpeditionOnGoingList.Clear();
            m_ExpeditionFinishhList.Clear();

            // Each task goes to ongoing or finished by comparing its timeout with the current
            // synced time.
            foreach (KeyValuePair<int, SExpeditionTask> item in PlayerInfomation.Instance.ExpeditionTaskData.taskMap)
            {
                SExpeditionTask tSExpeditionTask = item.Value;
                AddFinishedOrOnGoing(tSExpeditionTask);
            }

            m_FinishedGrid.Reposition();
            m_OnGoingGrid.Reposition();
        }

    }

    /// <summary>
    /// Matches on star. An existing item with the same star is updated in place, and otherwise a
    /// new one is created. The grid is repositioned either way.
    /// </summary>
    void onAddExpeditionData(SExpeditionReset expeditionData)
    {
        bool isAdd = true;
        for (int i = 0, imax = m_ExpeditionUnFinishList.Count; i < imax; i++)
        {
            ExpeditionUnFinishItem tItem = m_ExpeditionUnFinishList[i];

            if (m_ExpeditionUnFinishList[i].m_ExpeditionData.Star == expeditionData.star)
            {
                isAdd = false;
                tItem.Set(expeditionData);
                break;
            }
        }

        if (isAdd)
        {
            CreateUnFinished(expeditionData);
        }

        m_UnFinishGrid.Reposition();
    }

    /// <summary>
    /// Moves a task from ongoing to finished locally. If the task was not ongoing, the removal
    /// finds nothing, but a finished item is still added.
    /// </summary>
    void onLocUpdateExpeditionTask(SExpeditionTask taskData)
    {
        OnRemoveSingleOnGoing(taskData);
        OnAddSingleFinished(taskData);

        m_OnGoingGrid.Reposition();
        m_FinishedGrid.Reposition();
    }

    /// <summary>
    /// OUT removes the task from both lists. ADD classifies it by timeout. MODIFY updates it in
    /// place without moving it between lists. Any other operation type is ignored.
    /// </summary>
    void onUpdateExpeditionTask(EOpreateType opType, SExpeditionTask taskData)
    {
        if (opType.Get() == EOpreateType.EOPT_DATA_OUT)
        {
            OnRemoveSingleOnGoing(taskData);
            OnRemoveSingleFinished(taskData);
        }
        else if (opType.Get() == EOpreateType.EOPT_DATA_ADD)
        {
            AddFinishedOrOnGoing(taskData);
        }
        else if (opType.Get() == EOpreateType.EOPT_DATA_MODIFY)
        {
            UpdateSingleFinishedOrOnGoing(taskData);
        }
    }

    void AddFinishedOrOnGoing(SExpeditionTask tSExpeditionTask)
    {
        // Only a timeout strictly later than now counts as ongoing; a timeout equal to now is
        // finished.
        if (tSExpeditionTask.timeout > SyncTime.GetSystemTimeLong())
        {
            OnAddSingleOnGoing(tSExpeditionTask);
        }
        else
        {
            OnAddSingleFinished(tSExpeditionTask);
        }
    }

    void OnAddSingleOnGoing(SExpeditionTask taskData)
    {
        GameObject tItem = NGUITools.AddChild(m_OnGoingGrid.gameObject, m_OnGoingPrefab.gameObject);
        ExpeditionOnGoingItem tExpeditionOnGoingItem = tItem.GetComponent<ExpeditionOnGoingItem>();
        tExpeditionOnGoingItem.Set(taskData);
        m_ExpeditionOnGoingList.Add(tExpeditionOnGoingItem);

        // The end time is padded to 11 digits, e.g. 1234 gives "00000001234", so name order
        // matches numeric end-time order.
        tItem.name = string.Format("{0:00000000000}", tExpeditionOnGoingItem.RealEndTime);

        InitFinishedNum();
    }

    void OnAddSingleFinished(SExpeditionTask taskData)
    {
        GameObject tItem = NGUITools.AddChild(m_FinishedGrid.gameObject, m_FinishPrefab.gameObject);
        ExpeditionFinishItem tExpeditionFinishItem = tItem.GetComponent<ExpeditionFinishItem>();
        tExpeditionFinishItem.Set(taskData);
        m_ExpeditionFinishhList.Add(tExpeditionFinishItem);

        InitFinishedNum();
    }



    /// <summary>
    /// Removes only the first item with a matching UUID. It breaks right after List.Remove, so the
    /// loop never continues over the changed list.
    /// </summary>
    void OnRemoveSingleFinished(SExpeditionTask taskData)
    {
        for (int i = 0, imax = m_ExpeditionFinishhList.Count; i < imax; i++)
        {
            ExpeditionFinishItem tExpeditionFinishItem = m_ExpeditionFinishhList[i];
            if (tExpeditionFinishItem.EqualsID(taskData.taskUUID))
            {
                m_ExpeditionFinishhList.Remove(tExpeditionFinishItem);
                // The item is detached before Reposition because Unity defers Destroy to the end
                // of the frame. Without this, the grid would still lay out the dying item.
                tExpeditionFinishItem.transform.parent = null;
                m_FinishedGrid.Reposition();
                GameObject.Destroy(tExpeditionFinishItem.gameObject);
                break;
            }
        }

        InitFinishedNum();
    }

    void OnRemoveSingleOnGoing(SExpeditionTask taskData)
    {
        for (int i = 0, imax = m_ExpeditionOnGoingList.Count; i < imax; i++)
        {
            ExpeditionOnGoingItem tExpeditionOnGoingItem = m_ExpeditionOnGoingList[i];
            if (tExpeditionOnGoingItem.EqualsID(taskData.taskUUID))
            {
                m_ExpeditionOnGoingList.Remove(tExpeditionOnGoingItem);
                tExpeditionOnGoingItem.transform.parent = null;
                m_OnGoingGrid.Reposition();
                GameObject.Destroy(tExpeditionOnGoingItem.gameObject);
                break;
            }
        }

        InitFinishedNum();
    }

    /// <summary>
    /// The ongoing list is searched first and only the first match is updated. Neither grid is
    /// repositioned here.
    /// </summary>
    void UpdateSingleFinishedOrOnGoing(SExpeditionTask taskData)
    {
        for (int i = 0, imax = m_ExpeditionOnGoingList.Count; i < imax; i++)
        {
            ExpeditionOnGoingItem tExpeditionOnGoingItem = m_ExpeditionOnGoingList[i];
            if (tExpeditionOnGoingItem.EqualsID(taskData.taskUUID))
            {
                tExpeditionOnGoingItem.Set(taskData);
                return;
            }
        }

        for (int i = 0, imax = m_ExpeditionFinishhList.Count; i < imax; i++)
        {
            ExpeditionFinishItem tExpeditionFinishItem = m_ExpeditionFinishhList[i];
            if (tExpeditionFinishItem.EqualsID(taskData.taskUUID))
            {
                tExpeditionFinishItem.Set(taskData);
                return;
            }
        }
    }




    public static int TaskID = 0;
    public static int TaskUUUID = 0;
    bool m_IsHide = false;
    /// <summary>
    /// A zero delay moves the panel to y = 9000 at once. Any other delay goes through a coroutine.
    /// Pending Hide and Show coroutines are not cancelled, so whichever finishes last sets the
    /// position.
    /// </summary>
    public void Hide(float delay)
    {


        if (delay == 0f)
        {
            this.transform.localPosition = new Vector3(0f, 9000f);

            m_IsHide = true;
            return;
        }

        StartCoroutine(HideCoroutine(delay));
    }
    
    IEnumerator HideCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        this.transform.localPosition = new Vector3(0f, 9000f);

        m_IsHide = true;

    }

    /// <summary>
    /// Has no immediate path: even a zero delay goes through the coroutine.
    /// </summary>
    public void Show(float delay)
    {
        StartCoroutine(ShowCoroutine(delay));
    }
    
    IEnumerator ShowCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        this.transform.localPosition = new Vector3(0f, 0f);
        
        m_IsHide = false;
    }
}
