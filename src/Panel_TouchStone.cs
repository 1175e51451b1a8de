/*
 * Runs the exchange dialog that trades gold for coin. Init wires the buttons, hides the history
 * list and shows the price of the next exchange. Each exchange request goes to the server, and the
 * result event adds a history row and refreshes the price and remaining count. MenuObject events
 * are subscribed in Start and removed in OnDestroy.
 */
using UnityEngine;

public class Panel_TouchStone : MonoBehaviour
{

    [SerializeField]
    private GameObject m_HistoryObj;
    [SerializeField]
    private NGUIDraggablePanel m_Panel;

    [SerializeField]
    private NGUIGrid m_Grid;

    [SerializeField]
    private GameObject m_PrefabLabel;


    [SerializeField]
    private NGUILabel m_TodayExchange;

    [SerializeField]
    private NGUILabel m_ExchangeGold;
    [SerializeField]
    private NGUILabel m_ExchangeCoin;



    [SerializeField]
    private XUIButton m_Exchange01;

    [SerializeField]
    private XUIButton m_Exchange10;

    [SerializeField]
    private XUIButton m_closeBtn;


    void Start()
    {
        MenuObject.Instance.onBuyCoinResult += onBuyCoinResult;

        MenuObject.Instance.onTouchStoneShowPopUp += OnVip;

        MenuObject.Instance.onCloseDlg += onCloseDlg;
        MenuObject.Instance.OnNoEnoughGold += OnNoEnoughGold;
        Init();

    }

    void OnDestroy()
    {
        MenuObject.Instance.onBuyCoinResult -= onBuyCoinResult;
        MenuObject.Instance.onTouchStoneShowPopUp -= OnVip;

        MenuObject.Instance.onCloseDlg -= onCloseDlg;

        MenuObject.Instance.OnNoEnoughGold -= OnNoEnoughGold;
    }

    void Init()
    {
        NGUITools.SetActive(m_HistoryObj, false);
        m_closeBtn.AddClickDelegate(CloseDelegate);
        m_Exchange01.AddClickDelegate(ExchangeDelegate);
        m_Exchange10.AddClickDelegate(Exchange10Delegate);
        // The ten-exchange button starts disabled.
        m_Exchange10.isEnabled = false;
        InitInfo();
    }


    /// <summary>
    /// Shared by the exchange button and the show-popup event. Without the VIP permission a tip is
    /// shown and nothing is sent; otherwise a wait indicator appears and the request goes out.
    /// </summary>
    private void OnVip()
    {
        if (!PlayerInfoDataTool.FindVip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_TouchStone))
        {
            PlayerInfoDataTool.ShowTip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_TouchStone);
            return;
        }
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyCoinReq());
    }

    void OnNoEnoughGold()
    {
        PlayerInfoDataTool.OnNoEnoughGold();
    }

    private void InitInfo()
    {
        int exchangegold = 0;
        int exchangecoin = 0;

        int maxNum = PlayerInfoDataTool.GetVIPMaxNum(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_TouchStone);

        // Exchanges left today, since CoinBuy counts those already made.
        int leftNum = maxNum - PlayerInfomation.Instance.CoinBuy;

        // Prices are keyed by the number of the next exchange, starting at 1: with CoinBuy 2 the
        // entry for key 3 is used. Past the end of the table, the entry keyed by the table's Count
        // is used, so 5 entries and CoinBuy 7 use entry 5; this relies on keys running from 1 to
        // Count.
        int key = PlayerInfomation.Instance.CoinBuy + 1;
        if (DataManager.Instance.TouchstoneData.ContainsKey(key))
        {
            exchangecoin = DataManager.Instance.TouchstoneData[key].ChangeCoin;
            exchangegold = DataManager.Instance.TouchstoneData[key].NeedGold;
        }
        else
        {
            exchangecoin = DataManager.Instance.TouchstoneData[DataManager.Instance.TouchstoneData.Count].ChangeCoin;
            exchangegold = DataManager.Instance.TouchstoneData[DataManager.Instance.TouchstoneData.Count].NeedGold;
        }

        m_ExchangeGold.text = "[gold]" + exchangegold;
        m_ExchangeCoin.text = "[coin]" + exchangecoin;
        m_TodayExchange.text = string.Format(StringLoc.Loc("tExchangeNum"), leftNum, maxNum);
    }


    void CloseDelegate(GameObject gobj)
    {
        onCloseDlg();
    }

    void ExchangeDelegate(GameObject gobj)
    {
        OnVip();
    }

    void Exchange10Delegate(GameObject gobj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyCoinSupperReq());
    }


    private int m_Index = 0;

    void onBuyCoinResult(SBuyCoinData buyData)
    {
        NGUITools.SetActive(m_HistoryObj, true);

        GameObject child = NGUITools.AddChild(m_Grid.gameObject, m_PrefabLabel);

        // Names count down from 99998 with five digits, so each new row gets a smaller name than
        // the rows before it.
        m_Index++;
        child.name = string.Format("{0:00000}", 99999 - m_Index);

        if (!buyData.isCrit)
        {
            child.GetComponentInChildren<NGUILabel>().text = string.Format(StringLoc.Loc("tExchangeSuccess"), buyData.gold, buyData.coin);
        }
        else
        {

            child.GetComponentInChildren<NGUILabel>().text = string.Format(StringLoc.Loc("tExchangeCriSuccess"), buyData.gold, buyData.coin);
        }

        // After the row is added, the scroll position and grid layout are refreshed, then the
        // price and count labels are updated for the next exchange.
        m_Panel.ResetPosition();
        m_Grid.Reposition();
        InitInfo();
    }

    void onCloseDlg()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }



}
