/*
 * Drives the sweep dialog for one map. Set records the map and fills the sweep-count and
 * sweep-ticket labels. The two sweep buttons send a single or a super sweep request to the server
 * and store which kind was sent in m_Type. Server replies arrive as MenuObject events, subscribed
 * in Start and removed in OnDestroy: sweep results refresh the ticket count, OnRepeatAction
 * resends the last kind of request, and the max-count event opens a confirm to buy more attempts.
 * Hide moves the panel far off screen instead of deactivating it, so its handlers keep running
 * while the ticket purchase dialog is open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_Purge : MonoBehaviour
{
    #region BtnThings
    [SerializeField]
    private NGUILabel m_DropPureLabel;
    [SerializeField]
    private XUIButton m_CloseBtn;
    #endregion

    #region TopMenuInfo
    [SerializeField]
    private XUIButton m_PurgeSD01;
    [SerializeField]
    private XUIButton m_PurgeSD10;

    [SerializeField]
    private GameObject m_Content02;
    [SerializeField]
    private NGUILabel m_PurgeTenLabel;

    [SerializeField]
    private GameObject m_NormalObj;
    [SerializeField]
    private XUIButton m_AddBtn;
    #endregion

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null whenever no panel is alive.
    /// </summary>
    public static Panel_Purge Instance = null;

    /// <summary>
    /// True while the panel sits off screen. Awake and Hide set it, and the show coroutine clears
    /// it.
    /// </summary>
    private bool m_IsHide = false;

    /// <summary>
    /// Map that every request targets. Set must store it before a sweep button is pressed;
    /// otherwise requests go out with the default 0.
    /// </summary>
    private int m_MapID;

    /// <summary>
    /// Kind of the last request sent: 1 for a single sweep, 2 for a super sweep, 0 after a repeat
    /// is declined. OnRepeatAction reads it.
    /// </summary>
    private int m_Type;


    void Awake()
    {
        // Registers the singleton and marks the panel hidden before Start runs.
        Instance = this;
        m_IsHide = true;
    }
    void Start()
    {
        // Each handler added here is removed in OnDestroy. Init then wires the buttons and the VIP
        // layout once.
        MenuObject.Instance.onNoPurgeTicket += On_NoPurgeTicket;
        MenuObject.Instance.OnNoEnoughGold += On_NoEnoughGold;
        MenuObject.Instance.onBuyPurgeTicketResult += OnBuyPurgeTicketResult;
        MenuObject.Instance.onSweepMap += onSweepMap;
        MenuObject.Instance.onSupperSweepMap += onSupperSweepMap;
        MenuObject.Instance.onPVEMaxCountShowPopUp += Vip;
        MenuObject.Instance.onCloseDlg += ICloseBtn;
        MenuObject.Instance.onRepeatAction += OnRepeatAction;
        Init();
    }
    void OnDestroy()
    {
        // Unsubscribing stops MenuObject from invoking handlers on this destroyed panel.
        Instance = null;
        MenuObject.Instance.onNoPurgeTicket -= On_NoPurgeTicket;
        MenuObject.Instance.OnNoEnoughGold -= On_NoEnoughGold;
        MenuObject.Instance.onBuyPurgeTicketResult -= OnBuyPurgeTicketResult;
        MenuObject.Instance.onSupperSweepMap -= onSupperSweepMap;
        MenuObject.Instance.onSweepMap -= onSweepMap;
        MenuObject.Instance.onPVEMaxCountShowPopUp -= Vip;
        MenuObject.Instance.onCloseDlg -= ICloseBtn;
        MenuObject.Instance.onRepeatAction -= OnRepeatAction;
    }
    /// <summary>
    /// 超级扫荡
    /// </summary>
    void onSupperSweepMap(int mapID, vectorSweepReward reward, vectorSweepReward Sreward)
    {
        // The reward arguments are ignored; only the sweep ticket count is read again.
        InitPure();
    }
    /// <summary>
    /// 扫荡
    /// </summary>
    void onSweepMap(int mapID, vectorRewardItems reward, vectorRewardItems Sreward)
    {
        // Same as the super sweep result: the ticket label is refreshed and the rewards are not
        // shown here.
        InitPure();
    }
    #region Set
    public void Set(int mapID)
    {
        // The map is stored first because InitAttackNum indexes LevelData and the daily PVE record
        // by m_MapID.
        m_MapID = mapID;
        InitAttackNum();
        InitPure();
    }
    void PurgeShow()
    {
        // Layout depends on the sweep VIP privilege. With it, the extra content is shown, the
        // normal block sits at y -8 and the close button at -1095. Without it, they sit at -80 and
        // -900 to close the gap.
        if (PlayerInfoDataTool.FindVip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_Purge))
        {
            NGUITools.SetActive(m_Content02, true);
            m_NormalObj.transform.localPosition = new Vector3(0f, -8f, 0f);
            m_CloseBtn.gameObject.transform.localPosition = new Vector3(0, -1095f, 0f);
        }
        else
        {
            NGUITools.SetActive(m_Content02, false);
            m_NormalObj.transform.localPosition = new Vector3(0f, -80f, 0f);
            m_CloseBtn.gameObject.transform.localPosition = new Vector3(0, -900f, 0f);
        }
    }


    void InitPure()
    {
        // GetNum returning -1 is treated as zero tickets. For example, -1 becomes 0, and the
        // tSweepIcon1 format is used.
        int Pure = PlayerInfomation.Instance.BankBagData.GetNum(GameEnum.SweepTicketID) == -1 ? 0 : PlayerInfomation.Instance.BankBagData.GetNum(GameEnum.SweepTicketID);
        if (Pure > 0)
        {
            // Different localized formats are used for having tickets and for having none; both
            // receive the count.
            m_DropPureLabel.text = string.Format(StringLoc.Loc("tSweepIcon2"), Pure);
        }
        else
        {
            m_DropPureLabel.text = string.Format(StringLoc.Loc("tSweepIcon1"), Pure);
        }
    }
    void Init()
    {
        // Click delegates are added once. PurgeShow runs only here, so the VIP layout is fixed
        // when the panel starts.
        m_PurgeSD01.AddClickDelegate(Purge01);
        m_PurgeSD10.AddClickDelegate(Purge10);
        m_CloseBtn.AddClickDelegate(CloseBtn);
        m_AddBtn.AddClickDelegate(AddDelegate);
        PurgeShow();
    }
    void Purge01(GameObject gObj)
    {
        // A wait indicator covers the round trip. m_Type records the request kind so a repeat
        // action can resend the same one.
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SweepMapReq(m_MapID));
        m_Type = 1;
    }
    void Purge10(GameObject gObj)
    {
        // Below the required level, a popup names that level and no request is sent; m_Type keeps
        // its previous value.
        if (PlayerInfomation.Instance.Level >= GameEnum.OPEN_SupperPurge_Level)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SupperSweepMapReq(m_MapID));
            LogManager.Log_Error("Start");
            m_Type = 2;
        }
        else
        {
            string tip = string.Format(StringLoc.Loc("tTips_SuperPurgeIsLock"), GameEnum.OPEN_SupperPurge_Level);
            PanelManagerCtrl.ShowPopup(tip, null);
        }

    }
    void AddDelegate(GameObject Obj)
    {
        // Opens the ticket purchase dialog and hides this panel immediately instead of destroying
        // it, so onBuyPurgeTicketResult can still refresh the ticket label.
        PanelManagerCtrl.ShowDialog("BuyPurgeTicket_Dlg");
        Hide(0);
    }

    void CloseBtn(GameObject gObj)
    {
        ICloseBtn();
    }
    void ICloseBtn()
    {
        // Serves both the close button and the onCloseDlg event; it destroys the dialog registered
        // as "Purge_Dlg".
        PanelManagerCtrl.DestroyDialog("Purge_Dlg");
    }
    /// <summary>
    /// 自动计算提示字
    /// </summary>
    void InitAttackNum()
    {
        // The default of 10 is shown when the map has no attack limit (AttackNum 0). Otherwise the
        // count is the attacks left today, cut down to what the current energy can pay for.
        // Example: limit 5, used 2, Hope 6, energy 12. Cost 3×6=18 exceeds 12, so the count is
        // 12/6=2.
        int num = 10;
        int MaxNum = DataManager.Instance.LevelData[m_MapID].AttackNum;
        if (MaxNum == 0)
        {
            m_PurgeTenLabel.text = string.Format(StringLoc.Loc("tMorePurge"), num);
            return;
        }
        int attackCount = 0;
        if (PlayerInfoDataTool.IsCorrectDataForPVE(m_MapID))
        {
            // attackCount stays 0 when the player has no valid daily record for this map.
            attackCount = PlayerInfomation.Instance.pveMapCountInfo.dayPveMap[m_MapID].attackCount;
        }
        LogManager.Log_Debug("tAttackMax:" + MaxNum);
        int countNum = MaxNum - attackCount;
        int costEnergy = DataManager.Instance.LevelData[m_MapID].Hope * countNum;
        if (PlayerInfomation.Instance.Energy >= costEnergy)
        {
            num = countNum;
        }
        else
        {
            // Integer division rounds down, so 17 energy at 6 per run gives 2.
            num = PlayerInfomation.Instance.Energy / DataManager.Instance.LevelData[m_MapID].Hope;
        }
        // The label never shows less than 1. A count of 0 from empty energy or no attacks left
        // becomes 1.
        num = num <= 0 ? 1 : num;
        m_PurgeTenLabel.text = string.Format(StringLoc.Loc("tMorePurge"), num);
    }
    void Vip()
    {
        Debug.LogError("DD");
        // Runs when the server reports the daily limit. If the buys already made reach the VIP
        // maximum, and that maximum is not 999999, only the VIP tip is shown. Otherwise a confirm
        // offers another buy, priced from the conversion table.
        if (PlayerInfoDataTool.IsCorrectDataForPVE(m_MapID))
        {
            if (PlayerInfoDataTool.GetVIPMaxNum(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_HardNum) <= PlayerInfomation.Instance.pveMapCountInfo.dayPveMap[m_MapID].buyCount
               && PlayerInfoDataTool.GetVIPMaxNum(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_HardNum) != 999999)
            {
                PlayerInfoDataTool.ShowTip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_HardNum);
                return;
            }
            int Gold = 0;
            int MaxCGold = 0;
            // Among type-1 rows, the row whose Num equals the next buy (buyCount+1) gives the
            // price. For example, with 2 buys made, it looks for Num 3. MaxCGold tracks the
            // highest type-1 price seen and is used only when no row matches.
            foreach (KeyValuePair<int, ConversionNumChangeData> temp in DataManager.Instance.ConversionNumChangeData)
            {
                if (temp.Value.Type == 1)
                {
                    if (PlayerInfoDataTool.IsCorrectDataForPVE(m_MapID) && PlayerInfomation.Instance.pveMapCountInfo.dayPveMap[m_MapID].buyCount + 1 == temp.Value.Num)
                    {
                        Gold = temp.Value.NeedGold;
                        break;
                    }
                    MaxCGold = temp.Value.NeedGold > MaxCGold ? temp.Value.NeedGold : MaxCGold;
                }
            }
            LevelData tLevelData = DataManager.Instance.LevelData[m_MapID];
            // With a finite limit, the text shows both the price and the remaining buys. The base
            // map's MapTypeSub (6, 3, 1 or other) picks the wording. Every branch confirms into
            // AddHardNum.
            if (PlayerInfoDataTool.GetVIPMaxNum(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_HardNum) != 999999)
            {
                // Remaining buys, for example: VIP maximum 5 with 2 bought leaves 3.
                int LifeNum = PlayerInfoDataTool.GetVIPMaxNum(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_HardNum) - PlayerInfomation.Instance.pveMapCountInfo.dayPveMap[m_MapID].buyCount;
                // The wording is chosen from the base map's LevelData, not the current map's.
                if (DataManager.Instance.LevelData[tLevelData.BaseMapID].MapTypeSub == 6)
                {
                    string Text = string.Format(StringLoc.Loc("tBuyNightMareTips"), Gold, LifeNum);
                    PanelManagerCtrl.ShowConfirm(Text, AddHardNum);
                }
                else if (DataManager.Instance.LevelData[tLevelData.BaseMapID].MapTypeSub == 3)
                {
                    string Text = string.Format(StringLoc.Loc("tBuyEventTips"), Gold, LifeNum);
                    PanelManagerCtrl.ShowConfirm(Text, AddHardNum);
                }
                else if (DataManager.Instance.LevelData[tLevelData.BaseMapID].MapTypeSub == 1)
                {
                    string Text = string.Format(StringLoc.Loc("tBuyNormalTips"), Gold, LifeNum);
                    PanelManagerCtrl.ShowConfirm(Text, AddHardNum);
                }
                else
                {
                    string Text = string.Format(StringLoc.Loc("tBuyHardModeTips"), Gold, LifeNum);
                    PanelManagerCtrl.ShowConfirm(Text, AddHardNum);
                }
            }
            else if (Gold != 0)
            {
                if (DataManager.Instance.LevelData[tLevelData.BaseMapID].MapTypeSub == 6)
                {
                    string Text = string.Format(StringLoc.Loc("tBuyNightMareTips2"), Gold);
                    PanelManagerCtrl.ShowConfirm(Text, AddHardNum);
                }
                else if (DataManager.Instance.LevelData[tLevelData.BaseMapID].MapTypeSub == 3)
                {
                    string Text = string.Format(StringLoc.Loc("tBuyEventTips2"), Gold);
                    PanelManagerCtrl.ShowConfirm(Text, AddHardNum);
                }
                else if (DataManager.Instance.LevelData[tLevelData.BaseMapID].MapTypeSub == 1)
                {
                    string Text = string.Format(StringLoc.Loc("tBuyNormalTips2"), Gold);
                    PanelManagerCtrl.ShowConfirm(Text, AddHardNum);
                }
                else
                {
                    string Text = string.Format(StringLoc.Loc("tBuyHardModeTips2"), Gold);
                    PanelManagerCtrl.ShowConfirm(Text, AddHardNum);
                }

            }
            else
            {
                // When no row matches the next buy, the highest type-1 price is quoted.
                if (DataManager.Instance.LevelData[tLevelData.BaseMapID].MapTypeSub == 6)
                {
                    string Text = string.Format(StringLoc.Loc("tBuyNightMareTips2"), MaxCGold);
                    PanelManagerCtrl.ShowConfirm(Text, AddHardNum);
                }
                else if (DataManager.Instance.LevelData[tLevelData.BaseMapID].MapTypeSub == 3)
                {
                    string Text = string.Format(StringLoc.Loc("tBuyEventTips2"), MaxCGold);
                    PanelManagerCtrl.ShowConfirm(Text, AddHardNum);
                }
                else if (DataManager.Instance.LevelData[tLevelData.BaseMapID].MapTypeSub == 1)
                {
                    string Text = string.Format(StringLoc.Loc("tBuyNormalTips2"), MaxCGold);
                    PanelManagerCtrl.ShowConfirm(Text, AddHardNum);
                }
                else
                {
                    string Text = string.Format(StringLoc.Loc("tBuyHardModeTips2"), MaxCGold);
                    PanelManagerCtrl.ShowConfirm(Text, AddHardNum);
                }

            }
        }
    }
    void AddHardNum(PopupEndResult Result)
    {
        // OK sends the reset request for m_MapID behind a wait indicator. Any other result clears
        // the player's IsNotNormalShowSuccess flag.
        if (Result == PopupEndResult.OK)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ResetPveMapCount(m_MapID));
        }
        else
        {
            PlayerInfomation.Instance.IsNotNormalShowSuccess = false;
        }
    }
    void On_NoEnoughGold()
    {
        // Gold shortage handling is left entirely to PlayerInfoDataTool.
        PlayerInfoDataTool.OnNoEnoughGold();
    }
    void OnBuyPurgeTicketResult()
    {
        InitPure();
    }
    void On_NoPurgeTicket()
    {
        // Asks whether to buy tickets; BuyPurgeTicketNum handles the answer.
        PanelManagerCtrl.ShowConfirm(StringLoc.Loc("eItemError_NoPurgeTicket"), BuyPurgeTicketNum);
    }
    void BuyPurgeTicketNum(PopupEndResult Result)
    {
        // Only OK opens the purchase dialog and hides this panel; a cancel changes nothing.
        if (Result == PopupEndResult.OK)
        {
            PanelManagerCtrl.ShowDialog("BuyPurgeTicket_Dlg");
            Hide(0f);
        }
    }
    #endregion

    #region Hide and Show
    public void Hide(float delay)
    {
        // Zero delay moves the panel at once. Any other delay goes through a coroutine. Hiding
        // means moving the panel to y 7000 while it stays active.
        if (delay == 0)
        {
            transform.localPosition = new Vector3(0f, 7000f, 0f);
            m_IsHide = true;
        }
        else
        {
            StartCoroutine(HideCoroutine(delay));
        }
    }
    private IEnumerator HideCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        transform.localPosition = new Vector3(0f, 7000f, 0f);
        m_IsHide = true;
    }
    public void Show(float delay)
    {
        // Show always uses the coroutine, unlike Hide. A pending delayed Hide and Show are not
        // cancelled, so whichever finishes last sets the position.
        StartCoroutine(ShowCoroutine(delay));
    }
    private IEnumerator ShowCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        transform.localPosition = new Vector3(0f, 0f, 0f);
        m_IsHide = false;
    }
    #endregion

    void OnRepeatAction(bool _val)
    {
        // True resends the same kind of request as the last button press for m_MapID, and does
        // nothing when m_Type is 0. False sets m_Type to 0, so later repeats send nothing until a
        // sweep button is pressed.
        if (_val)
        {
            if (m_Type == 1)
            {
                PanelManagerCtrl.ShowWait();
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SweepMapReq(m_MapID));
                m_Type = 1;
            }
            else if (m_Type == 2)
            {
                PanelManagerCtrl.ShowWait();
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SupperSweepMapReq(m_MapID));
                LogManager.Log_Error("Start");
                m_Type = 2;
            }
        }
        else
        {
            m_Type = 0;
        }
    }
}
