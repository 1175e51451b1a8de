/*
 * Shows the details of one expedition and lets the player fill its element slots with cards before
 * sending it off. Set loads the server's reset data, which fixes how many slots are active,
 * whether friend cards are allowed and the base finish time. AutoDelegate fills empty slots from
 * the player's own cards, CalExpeditionEndTime rebuilds the finish-time label from the chosen
 * cards, and StartDelegate sends the accept request. The server's answer arrives through the
 * MenuObject event subscribed in Start and is shown as a popup whose OK returns to
 * Expedition_Panel.
 */
using UnityEngine;
using System.Collections.Generic;


public class Panel_ExpeditionDetailInfo : MonoBehaviour
{
    [SerializeField]
    XUIButton m_BackBtn;
    [SerializeField]
    ExpeditionUnFinishItem m_ExpeditionInfo;
    [SerializeField]
    XUIButton m_AutoBtn; 
    [SerializeField]
    XUIButton m_StartBtn;
    [SerializeField]
    NGUILabel m_FinishedInLabe;
    [SerializeField]
    List<ExpeditionChooseItem> m_ChooseList;
    [SerializeField]
    NGUIGrid m_ChooseGrid;
    int m_ID;

    /// <summary>
    /// Number of slots the current expedition uses, taken from the element list in InitElement;
    /// AutoDelegate compares the filled count against it to tell whether every slot is taken.
    /// </summary>
    int TotalElemnetNum = 0;
    /// <summary>
    /// Star value at which friend cards are refused; InitChooseBtnState compares the expedition's
    /// star against it.
    /// </summary>
    int NoCanUseFriendCardNum = 1;


    /// <summary>
    /// Each subscription and registration here has a matching removal in OnDestroy.
    /// </summary>
    void Start()
    {
        MenuObject.Instance.onAcceptExpeditionResult += onAcceptExpeditionResult;
        MenuObject.Instance.onHide += onHide;
        MenuObject.Instance.onAutoCalExpeditionEndTime += CalExpeditionEndTime;
        InputManager.Instance.Register(IBackDelegate);
        Init();
    }
    void OnDestroy()
    {
        MenuObject.Instance.onAcceptExpeditionResult -= onAcceptExpeditionResult;
        MenuObject.Instance.onHide -= onHide;
        MenuObject.Instance.onAutoCalExpeditionEndTime -= CalExpeditionEndTime;
        InputManager.Instance.UnRegister(IBackDelegate);
    }
    void onAcceptExpeditionResult(EServerErrorType result)
    {
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), new PopUpEndEvent(ResetPanel));
    }
    void onHide(bool flag)
    {
        // Hiding moves the panel far off screen instead of deactivating it, so it keeps its state
        // and its event handlers.
        transform.localPosition = new Vector3(flag ? 0 : -6000, flag ? 0 : -6000, 0);
    }
    /// <summary>
    /// Only the OK result leads back to the expedition list; any other result leaves this panel
    /// open.
    /// </summary>
    void ResetPanel(PopupEndResult res)
    {
        if (res == PopupEndResult.EPopWnd_Ok)
        {
            PanelManagerCtrl.BringIn("Expedition_Panel", SwitchType.None);
            return;
        }
    }

    void Init()
    {
        m_AutoBtn.AddClickDelegate(AutoDelegate);
        m_StartBtn.AddClickDelegate(StartDelegate);
        m_BackBtn.AddClickDelegate(BackDelegate);
    }
    void BackDelegate(GameObject gObj)
    {
        IBackDelegate();
    }
    void IBackDelegate()
    {
        PanelManagerCtrl.BringIn("Expedition_Panel", SwitchType.None);
    }
    /// <summary>
    /// Runs two passes over the slots. The first counts slots already holding a card, records own
    /// cards' slots in tUse so they are not picked again, and aborts with a popup if a second
    /// friend card is found. The second asks each empty slot to pick from the player's cards,
    /// skipping those in tUse, and counts the pick only if it names a card the player owns.
    /// </summary>
    void AutoDelegate(GameObject gObj)
    {
        int tSelectNum = 0;
        int tElementNum = 0;
        List<CardInfo> tCard = new List<CardInfo>(PlayerInfomation.Instance.CardData.Values);
        List<PlayerInfo> tFriend = new List<PlayerInfo>(PlayerInfomation.Instance.FriendDict.Values);
        Dictionary<int, int> tUse = new Dictionary<int, int>();
        string tAccount = string.Empty;
        for (int i = 0, max = m_ChooseList.Count; i < max; ++i)
        {
            if (m_ChooseList[i].IsHaveElement() && !m_ChooseList[i].IsEmpty())
            {
                
                tElementNum++;
                if (!m_ChooseList[i].IsOurOrFriend())
                {
                    tUse.Add(m_ChooseList[i].CardSlot(), m_ChooseList[i].CardSlot());
                }
                else 
                {
                    if (tAccount.Length > 0)
                    {
                        PanelManagerCtrl.ShowPopup(StringLoc.Loc("tHaveTwoFriendCardExpedition"));
                        return;
                    }
                    tAccount = m_ChooseList[i].mPlayInfo.Account;
                }
            }
        }
        if (tElementNum == TotalElemnetNum)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tChooseCardIsFull"));
            return;
        }
        for (int i = 0, max = m_ChooseList.Count; i < max; ++i)
        {
            if (m_ChooseList[i].IsHaveElement() && m_ChooseList[i].IsEmpty())
            {
                int nID = m_ChooseList[i].AutoSelectSelfCard(tCard, tUse);
                if (PlayerInfomation.Instance.CardData.ContainsKey(nID))
                {
                    tSelectNum++;
                    tUse.Add(nID, nID);
                }
            }
        }
        // No return here: the popup is shown and the finish time is still recalculated below.
        if (tSelectNum == 0)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tNoExpeditionMatchCard"));
        }
        CalExpeditionEndTime();
    }
    
    /// <summary>
    /// Friend-card slots are kept apart from own cards; only own card slots, with -1 marking an
    /// empty slot, go into the request list together with the expedition's start data.
    /// </summary>
    void StartDelegate(GameObject gObj)
    {
        string tAccount = string.Empty;
        vectorInt tList = new vectorInt();
        for (int i = 0, max = m_ChooseList.Count; i < max; ++i)
        {
            if (m_ChooseList[i].CardSlot() != -1)
            {
                if (m_ChooseList[i].IsOurOrFriend())
                {
                    tAccount = m_ChooseList[i].mPlayInfo.Account;
                }
                else
                {
                    tList.Add(m_ChooseList[i].CardSlot());
                }
            }
        }
        PanelManagerCtrl.ShowWait();
        SMemberCard tSC = new SMemberCard();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.AcceptExpeditionReq(m_ExpeditionInfo.GetStart(), tList, tSC));
    }

    /// <summary>
    /// The finish label is first set from the expedition's own remaining time; InitElement must
    /// then run before CalExpeditionEndTime, which overwrites that label from the slots just
    /// filled.
    /// </summary>
    void InitInfo(SExpeditionReset pSExpeditionReset)
    {   
        int tFinishTimeNum = m_ExpeditionInfo.m_ExpeditionData.LastTime + 1 + (int)SyncTime.GetSystemTimeLong();
        InitFinishIn(tFinishTimeNum);
        InitElement(pSExpeditionReset.elementVec);
        CalExpeditionEndTime();
        InitChooseBtnState(pSExpeditionReset.star);
        InitPosition(pSExpeditionReset.elementVec.Count);
    }
    void InitChooseBtnState(int pStar)
    {
        for (int i = 0, max = m_ChooseList.Count; i < max; ++i)
        {
            m_ChooseList[i].UseFriend = !(pStar == NoCanUseFriendCardNum);
        }
    }

    /// <summary>
    /// Slots past the element count are emptied and hidden: with 5 slots and 3 elements, slots 0 to
    /// 2 are shown and set, slots 3 and 4 are cleared.
    /// </summary>
    void InitElement(vectorInt elementVec)
    {
        TotalElemnetNum = elementVec.Count;
        for (int i = 0, max = m_ChooseList.Count; i < max; ++i)
        {
            if (i < elementVec.Count)
            {
                NGUITools.SetActive(m_ChooseList[i].gameObject, true);
                m_ChooseList[i].Set((int)elementVec[i]);
            }
            else
            {
                m_ChooseList[i].MakeEmpty();
                NGUITools.SetActive(m_ChooseList[i].gameObject, false);
            }
        }
    }
    void InitFinishIn(int pFinishedTime)
    {
        if (m_FinishedInLabe != null)
        { 
            m_FinishedInLabe.text = string.Format(StringLoc.Loc("tFinishIn01"), PlayerInfoDataTool.LeftTime03_Hour(pFinishedTime));
        }
    }

    public void Set(SExpeditionReset pSExpeditionReset)
    {
        m_ID = pSExpeditionReset.taskID;
        m_ExpeditionInfo.Set(pSExpeditionReset);
        InitInfo(pSExpeditionReset);
    }

    /// <summary>
    /// Shifts the grid right by half the width of the hidden slots so the visible ones stay
    /// centred; with cellWidth 100, 5 slots and 3 elements, x = 100 * 2 / 2 = 100.
    /// </summary>
    void InitPosition(int pElementNum)
    {
        if (m_ChooseGrid != null)
        {
            float x = m_ChooseGrid.cellWidth * (m_ChooseList.Count - pElementNum) / 2f;
            m_ChooseGrid.transform.localPosition = new Vector3(x, m_ChooseGrid.transform.localPosition.y, m_ChooseGrid.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Each filled slot cuts the remaining time by a share Xishu, built from the card's level and
    /// rarity and applied to what is left rather than to the base, so cuts compound: base 1000 with
    /// two cards of Xishu 0.1 gives 900, then 810. That time plus one plus the synced current time
    /// becomes the finish moment shown.
    /// </summary>
    void CalExpeditionEndTime()
    {
        int tTotalTimeNum = m_ExpeditionInfo.GetTotalTimeNum();
        float tTime = tTotalTimeNum;
        for (int i = 0, max = m_ChooseList.Count; i < max; ++i)
        {
            if (m_ChooseList[i].IsHaveElement() && !m_ChooseList[i].IsEmpty())
            {
                CardInfo tCardInfo = m_ChooseList[i].Info;
                float tLv = (float)tCardInfo.Level;
                float tRare = (float)tCardInfo.Data.Rarity;
                float Xishu = tLv / GameEnum.ExpeditionTimeXishuLevel + tRare * GameEnum.ExpeditionTimeXishuBaifeibi;
                tTime = tTime - tTime * Xishu;
            }
        }

        int tFinishTime = (int)tTime + 1 + (int)SyncTime.GetSystemTimeLong();
        InitFinishIn(tFinishTime);
    }
}
