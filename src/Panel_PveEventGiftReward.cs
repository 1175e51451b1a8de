/*
 * Runs the event gift-box draw screen. Start subscribes to MenuObject events and registers the
 * input close handler; OnDestroy removes them again. Start then blanks the labels and slots, asks
 * the server for activity-shop data and shows the player's event coins. The shop reply stores the
 * card-box entry in m_OneInfo, which both draw buttons send in their buy requests, and fills the
 * cost items. The box-gacha update fills the remaining-count label, the reward slots and the
 * enabled state of the draw buttons. A purchase acknowledgement swaps this dialog for the
 * buy-result panel.
 */
using UnityEngine;
using System.Collections.Generic;
public class Panel_PveEventGiftReward : MonoBehaviour
{


    [SerializeField]
    private XUIButton m_RefreshBtn;
    [SerializeField]
    private List<BagRemainItem> m_BagList;
    [SerializeField]
    private NGUILabel m_SummonLabel;
    [SerializeField]
    private NGUILabel m_MyPveEventMoneyLab;
    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private BagItem m_CostSummon;
    [SerializeField]
    private BagItem m_CostAllSummon;
    [SerializeField]
    private XUIButton m_SummonBtn;
    [SerializeField]
    private XUIButton m_SummomAllBtn;
    [SerializeField]
    private NGUILabel m_SummonAllNumLabel;
    private SBuyItemInfo m_OneInfo = new SBuyItemInfo();
    // Use this for initialization
    void Start()
    {
        AddMeunObject();
        Init();
    }

    void OnDestroy()
    {
        RemoveMenuObject();
    }

    /// <summary>
    /// Each subscription here has a matching removal in RemoveMenuObject. A handler added here
    /// without a removal there would keep MenuObject holding a delegate to this panel after it is
    /// destroyed.
    /// </summary>
    void AddMeunObject()
    {
        MenuObject.Instance.onCloseDlg += OnlyCloseDelegate;
        MenuObject.Instance.onSendShopRareitemTrackInfo += On_SendShopRareitemTrackInfo;
        MenuObject.Instance.onUpdateBoxGachaInfo += onUpdateBoxGachaInfo;
        MenuObject.Instance.onBuyItemSuccAck += On_BuyItemSuccAck;
        InputManager.Instance.Register(ICloseDelegate);
    }

    void RemoveMenuObject()
    {
        MenuObject.Instance.onCloseDlg -= OnlyCloseDelegate;
        MenuObject.Instance.onSendShopRareitemTrackInfo -= On_SendShopRareitemTrackInfo;
        MenuObject.Instance.onUpdateBoxGachaInfo -= onUpdateBoxGachaInfo;
        MenuObject.Instance.onBuyItemSuccAck -= On_BuyItemSuccAck;
        InputManager.Instance.UnRegister(ICloseDelegate);
    }

    /// <summary>
    /// Blank summon numbers and an empty map clear the label and every slot until the server data
    /// arrives. RequestShopData shows the wait indicator for that round trip.
    /// </summary>
    void Init()
    {
        InitDelegate();
        InitSummonNum(string.Empty, string.Empty);
        InitItem(new GachaInfoMap());
        RequestShopData();

        InitMyEventCoin();
    }

    void InitDelegate()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        m_SummonBtn.AddClickDelegate(SummonDelegate);
        m_SummomAllBtn.AddClickDelegate(SummonAllDelegate);
        m_RefreshBtn.AddClickDelegate(RefreshDelegate);
    }

    /// <summary>
    /// Fills slots in map enumeration order. The first m_BagList.Count entries are shown, further
    /// entries are dropped, and slots past the last entry are emptied. For example, 3 entries and 5
    /// slots set slots 0–2 and empty slots 3–4, while 7 entries fill all 5 slots and skip 2.
    /// </summary>
    void InitItem(GachaInfoMap ActivityCardMap)
    {
        int index = 0;

        foreach (KeyValuePair<int,SGachaInfo> itemPair in ActivityCardMap)
        {
            SGachaInfo oneItem = itemPair.Value;
            
            if(index < m_BagList.Count)
            {
                m_BagList[index].Set(oneItem.itemID, oneItem.leftCount, oneItem.MaxCount);
            }

            index++;
        }

        for(int i = index,icount = m_BagList.Count; i < icount; i ++)
        {
            m_BagList[i].MakeEmpty();
        }

    }

    /// <summary>
    /// A single draw costs BaseSummonPrice. The multi-draw count is the player's points divided by
    /// that price, clamped to 0..10. With a price of 100, 350 points give 3 draws costing 300, and
    /// 2500 points give 10 draws costing 1000. PveActivityRelate is read without a null check.
    /// </summary>
    void InitCostMoney()
    {
        int buyOne = GameEnum.BaseSummonPrice;
        m_CostSummon.Set(GameEnum.PveEventMoneyID, buyOne);
        int scoreNum = PlayerInfomation.Instance.PveActivityRelate.leftpointNumber;
        int buyAllNum = scoreNum / GameEnum.BaseSummonPrice;
        buyAllNum = buyAllNum <= 0 ? 0 : buyAllNum;
        buyAllNum = buyAllNum >= 10 ? 10 : buyAllNum;
        m_CostAllSummon.Set(GameEnum.PveEventMoneyID, buyAllNum * buyOne);
        m_SummonAllNumLabel.text = string.Format(StringLoc.Loc("PveEventSummonNum"), buyAllNum);
    }

    /// <summary>
    /// leftNum is the number of cards still drawable, and at 0 or below both buttons are disabled.
    /// Otherwise the single draw needs points of at least one price. The multi-draw needs at least
    /// one affordable draw and leftNum no smaller than the clamped affordable count. For example,
    /// leftNum 2 with 3 affordable disables the multi-draw.
    /// </summary>
    void InitButtonState(int leftNum)
    {
        int buyOne = GameEnum.BaseSummonPrice;
        int scoreNum = PlayerInfomation.Instance.PveActivityRelate.leftpointNumber;
        if (leftNum <= 0)
        {
            m_SummonBtn.isEnabled = false;
            m_SummomAllBtn.isEnabled = false;
            return;
        }

        bool btnFlag = PlayerInfomation.Instance.PveActivityRelate.leftpointNumber >= buyOne;
        m_SummonBtn.isEnabled = btnFlag;
        int buyAllNum = scoreNum / GameEnum.BaseSummonPrice;
        buyAllNum = buyAllNum <= 0 ? 0 : buyAllNum;
        buyAllNum = buyAllNum >= 10 ? 10 : buyAllNum;
        Debug.LogError("leftNum:");
        if (leftNum <= 0 || buyAllNum <= 0 || leftNum < buyAllNum)
        {
            m_SummomAllBtn.isEnabled = false;
        }
        else
        {
            m_SummomAllBtn.isEnabled = true;
        }
    }

    void CloseDelegate(GameObject gObj)
    {
        ICloseDelegate();
    }

    /// <summary>
    /// Shared by the close button and the InputManager registration; it destroys this dialog and
    /// reopens the event summary.
    /// </summary>
    void ICloseDelegate()
    {
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
        PanelManagerCtrl.ShowDialog("PveEvent_Dlg");
    }

    /// <summary>
    /// Handler for MenuObject.onCloseDlg; it reopens the summary dialog without destroying this
    /// one.
    /// </summary>
    void OnlyCloseDelegate()
    {
        PanelManagerCtrl.ShowDialog("PveEvent_Dlg");
    }

    void SummonDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
        ProtocolGame_SendRequest.BuyCardBag(m_OneInfo, 0)
     );
    }

    /// <summary>
    /// Sends the same buy request as the single draw, with 10 instead of 0 as the second argument.
    /// </summary>
    void SummonAllDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
        ProtocolGame_SendRequest.BuyCardBag(m_OneInfo, 10)
     );
    }

    void RefreshDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowConfirm(StringLoc.Loc("tPveEventRefresh"), RefreshPopup);
    }

    /// <summary>
    /// Only POPUP_OK sends the box-change request; any other result does nothing.
    /// </summary>
    void RefreshPopup(PopupEndResult result)
    {
        if (result == PopupEndResult.POPUP_OK)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.changeGachaBoxReq());
        }
    }

    void InitSummonNum(string Left,string right)
    {
        m_SummonLabel.text = string.Format(StringLoc.Loc("UI_PveEventSummonNum") , Left, right);
    }

    void InitMyEventCoin()
    {
        m_MyPveEventMoneyLab.text = string.Format(StringLoc.Loc("UI_PveEvenPYO1"), PlayerInfomation.Instance.PveActivityRelate.leftpointNumber);
    }

    /// <summary>
    /// The count is fixed at 1, and the shop money type is narrowed to sbyte for the buy request.
    /// </summary>
    void InitBuyInfoItem(SShopItemInfo sShopItem)
    {
        m_OneInfo.itemID = sShopItem.ID;
        m_OneInfo.currencyType = (sbyte)sShopItem.moneyType;
        m_OneInfo.count = 1;
    }

    void RequestShopData()
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
        ProtocolGame_SendRequest.RequestPlayerShopInfo((int)SHOP_TYPE.SHOP_TYPE_ACTIVITY)
     );
    }

    /// <summary>
    /// The wait indicator is hidden only when isUpdate is false. Only the first
    /// SI_PVE_EVENT_CARD_BOX entry is used. When there is no such entry, m_OneInfo and the cost
    /// items stay unchanged.
    /// </summary>
    void On_SendShopRareitemTrackInfo(bool isUpdate, vectorShopItemInfos vectorShopItem)
    {
        if (!isUpdate)
        {
            PanelManagerCtrl.HideWait();
        }
        for (int i = 0, icount = vectorShopItem.Count; i < icount; i++)
        {
            SShopItemInfo itemInfo = vectorShopItem[i];
            if (itemInfo.type == (int)ShopItemTypes.SI_PVE_EVENT_CARD_BOX)
            {
                InitBuyInfoItem(itemInfo);
                InitCostMoney();
                break;
            }

        }
    }


    /// <summary>
    /// Destroys this dialog, saves the new cards and hides the top bar. It then opens the
    /// buy-result panel with the received cards and sets Home_Panel as its back target.
    /// </summary>
    public void On_BuyItemSuccAck(SBuyItemInfo info, VecItemInfoSimple cardVec)
    {
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
        PlayerInfoDataTool.SaveNewCard();
        Panel_Top.Instance.Hide();
        PanelManagerCtrl.BringIn("BuyShopResult_Panel", SwitchType.None);
        PanelManagerCtrl.GetPanelComponent<Panel_BuyShopResult>("BuyShopResult_Panel").Set(cardVec);
        PanelManagerCtrl.GetPanelComponent<Panel_BuyShopResult>("BuyShopResult_Panel").SetBackPanel("Home_Panel");
    }

    /// <summary>
    /// The remaining-draw total is the non-limited count plus every limited card's leftCount. For
    /// example, 20 non-limited plus limited counts of 3 and 2 gives 25, shown against
    /// AllCardNumber. That total also decides the draw buttons' enabled state.
    /// </summary>
    void onUpdateBoxGachaInfo(GachaInfoMap LimitedNumberCardMap, int NotActivityCardNumber, int AllCardNumber)
    {
        int CostCount = NotActivityCardNumber;
        int ALLCountOfDraws = AllCardNumber;

        foreach (KeyValuePair<int, SGachaInfo> item in LimitedNumberCardMap)
        {
            SGachaInfo oneItem = item.Value;
            CostCount += oneItem.leftCount;
        }

        InitSummonNum(CostCount.ToString(),ALLCountOfDraws.ToString());
        InitItem(LimitedNumberCardMap);
        InitButtonState(CostCount);
    }
}
