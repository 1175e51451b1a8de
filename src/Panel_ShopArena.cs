/*
 * Shows a currency shop for the boss, PVP or lost-island modes in one panel whose behaviour
 * switches on m_ShopType. Set picks the type and title, then Init wires the buttons, sends that
 * type's shop request behind a wait indicator and resets the UI to an empty item list. Server
 * replies arrive through MenuObject events subscribed in Start; they store the state flag, refresh
 * cost and next refresh time, then redraw the refresh button, item slots and balance. Update
 * redraws the countdown every frame from the stored time, and Back or close-dialog events destroy
 * the panel and reopen the panel the shop type belongs to.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class Panel_ShopArena : MonoBehaviour {

    #region 字段

    [SerializeField]
    private NGUILabel m_Title;

    /// <summary>
    /// Selects the branch used by every request, label and back navigation; Set overwrites it, and
    /// values other than BOSS, PVP and LostIsland leave title, balance and refresh price empty and
    /// send no request.
    /// </summary>
    [SerializeField]
    private ShopType m_ShopType;

    [SerializeField]
    private NGUILabel m_MyMoney;

    [SerializeField]
    private NGUILabel m_RefreshMoney;

    [SerializeField]
    private NGUIGrid m_Grid;

    /// <summary>
    /// Fixed pool of item slots; InitShopItemInfo fills them in order from the server list and
    /// hides the rest, so no more items can show than this list holds.
    /// </summary>
    [SerializeField]
    private List<ShopItem_Arena> m_ShopItemList;

    [SerializeField]
    private XUIButton m_RefreshBtn;

    [SerializeField]
    private XUIButton m_BackBtn;

    [SerializeField]
    private NGUILabel m_RefreshTime;

    /// <summary>
    /// Value from the server reply, cast down from Int64; this class only displays it and changes
    /// it only when a reply arrives.
    /// </summary>
    private int NextRefreshTime;//下次刷新倒计时

    /// <summary>
    /// Gold price of a manual refresh from the last reply; stays 0 until a reply arrives, which
    /// keeps the refresh button disabled.
    /// </summary>
    private int RefreshCost;

    /// <summary>
    /// Server state flag passed to every item slot, both when slots are filled and after each
    /// purchase.
    /// </summary>
    private int State;

    #endregion

    #region 系统函数

    void Start()
     {
        // Hides the shared bottom bar while the shop is open; ClosePanel shows it again.
        Panel_Top.Instance.ShowBottom(false);

        // Each handler added here has a matching removal in OnDestroy; keep the two lists in step
        // when adding events.
        MenuObject.Instance.onCloseDlg += onCloseDlg;
        MenuObject.Instance.OnNoEnoughGold += OnNoEnoughGold;
        MenuObject.Instance.OnNoEnoughCoin += OnNoEnoughCoin;
        MenuObject.Instance.onBuyArenaShopItem += onBuyShopItem;
        MenuObject.Instance.on_UpdatePvpMoney += onUpdateHonor;

        // onRequestPVPShop also carries the player's PVP balance, while onShopUpdate and
        // onRequestLostShop share one handler that takes the shop type from the event.
        MenuObject.Instance.onRequestPVPShop += On_RequestPVPShop;
        MenuObject.Instance.onShopUpdate += On_ShopUpdate;

        MenuObject.Instance.onBossMoneyUpdate += onMoneyUpdate;

        // 湮灭之岛
        MenuObject.Instance.onUpdateLostIslandMoney += onMoneyUpdate;// 更新钱币
        MenuObject.Instance.onRequestLostShop += On_ShopUpdate;      //请求商店
        MenuObject.Instance.onBuyLostIslandShopItem += onBuyShopItem;// 购买物品

        // The input manager's back action goes to the same handler as the Back button.
        InputManager.Instance.Register(BackDelegate);

    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(BackDelegate);
        MenuObject.Instance.onCloseDlg -= onCloseDlg;
        MenuObject.Instance.OnNoEnoughGold -= OnNoEnoughGold;
        MenuObject.Instance.OnNoEnoughCoin -= OnNoEnoughCoin;
        MenuObject.Instance.onBuyArenaShopItem -= onBuyShopItem;
        MenuObject.Instance.on_UpdatePvpMoney -= onUpdateHonor;

        MenuObject.Instance.onRequestPVPShop -= On_RequestPVPShop;
        MenuObject.Instance.onShopUpdate -= On_ShopUpdate;

        MenuObject.Instance.onBossMoneyUpdate -= onMoneyUpdate;

        // 湮灭之岛
        MenuObject.Instance.onUpdateLostIslandMoney -= onMoneyUpdate;// 更新钱币
        MenuObject.Instance.onRequestLostShop -= On_ShopUpdate;      //请求商店
        MenuObject.Instance.onBuyLostIslandShopItem -= onBuyShopItem;// 购买物品

        // For the lost-island shop the bottom bar is hidden again when the panel is destroyed.
        if (m_ShopType == ShopType.LostIsland)
        {
            Panel_Top.Instance.ShowBottom(false);
        }
    }

    void Update()
    {
        // Rewrites the countdown label every frame from NextRefreshTime.
        UpdateRefreshTime();
    }

    #endregion

    #region 功能函数

    /// <summary>
    /// Sets the type before Init runs, because Init's request, refresh price and balance all branch
    /// on m_ShopType.
    /// </summary>
    public void Set(ShopType pShopType)
    {
        m_ShopType = pShopType;
        if (m_ShopType == ShopType.BOSS)
        {
            m_Title.text = StringLoc.Loc("UI_BossShopTitle");
        }
        else if (m_ShopType == ShopType.PVP)
        {
            m_Title.text = StringLoc.Loc("UI_PVPShopTitle");
        }
        // 湮灭之岛
        else if (m_ShopType == ShopType.LostIsland)
        {
            m_Title.text = StringLoc.Loc("UI_LostIslandShopTitle");
        }
        else
            m_Title.text = string.Empty;
        Init();
    }

    /// <summary>
    /// Shows the wait indicator and sends the type's shop request; the reply comes back through
    /// On_RequestPVPShop or On_ShopUpdate.
    /// </summary>
    private void GetShopData()
    {
        if (m_ShopType == ShopType.PVP)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestPvpShop());
        }
        else if (m_ShopType == ShopType.BOSS)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BossShop(BossShopType.查看,0));
        }
        // 湮灭之岛
        else if (m_ShopType == ShopType.LostIsland)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestLostShop());
        }
    }

    private void Init()
    {
        m_BackBtn.AddClickDelegate(BackDelegate);
        m_RefreshBtn.AddClickDelegate(RefreshDelegate);

        GetShopData();

        // Runs before any reply, so RefreshCost is still 0 on a fresh panel and the button starts
        // disabled.
        RefreshBtnState();

        // An empty list hides every slot until the server list arrives.
        InitShopItemInfo(m_ShopType, new vectorInt(), 0);
        InitMoney();

    }

    private void InitMoney()
    {
        if (m_ShopType == ShopType.BOSS)
        {
            // The balance and currency name are concatenated into one string before formatting, so
            // the localized pattern gets one argument; e.g. BossMoney 250 gives "250" followed by
            // the boss currency name.
            m_MyMoney.text = string.Format(StringLoc.Loc("tIhvaeACmoney"), PlayerInfomation.Instance.BossMoney + GameEnum.GetMoneyType(MoneyType.BOSSMONEY));
        }
        else if (m_ShopType == ShopType.PVP)
        {
            m_MyMoney.text = string.Format(StringLoc.Loc("tIhvaeACmoney"), PlayerInfomation.Instance.pvpMoney + GameEnum.GetMoneyType(MoneyType.PVP));
        }
        // 湮灭之岛
        else if (m_ShopType == ShopType.LostIsland)
        {
            m_MyMoney.text = string.Format(StringLoc.Loc("tIhvaeACmoney"), PlayerInfomation.Instance.LostIslandMoney + GameEnum.GetMoneyType(MoneyType.LOST));
        }
        else
            m_MyMoney.text = string.Empty;
    }

    private void UpdateRefreshTime()
    {
        if (m_RefreshTime != null)
        {
            m_RefreshTime.text = PlayerInfoDataTool.LeftTime03(NextRefreshTime);
        }
    }

    /// <summary>
    /// All three types price the refresh in gold; the button is disabled only while the cost is 0.
    /// </summary>
    private void RefreshBtnState()
    {
        if (m_ShopType == ShopType.BOSS)
        {
            m_RefreshMoney.text = RefreshCost + GameEnum.GetMoneyType(MoneyType.GOLD);
        }
        else if (m_ShopType == ShopType.PVP)
        {
            m_RefreshMoney.text = RefreshCost + GameEnum.GetMoneyType(MoneyType.GOLD);
        }
        // 湮灭之岛
        else if (m_ShopType == ShopType.LostIsland)
        {
            m_RefreshMoney.text = RefreshCost + GameEnum.GetMoneyType(MoneyType.GOLD);
        }
        else
            m_RefreshMoney.text = string.Empty;

        m_RefreshBtn.isEnabled = !(RefreshCost == 0);
    }

    /// <summary>
    /// Asks the server for a refreshed shop; the new list comes back through the same reply
    /// handlers, which redraw slots, price and countdown.
    /// </summary>
    private void RefreshDelegate(GameObject gObj)
    {
        if (m_ShopType == ShopType.PVP)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RefreshPvpShop());
        }
        else if (m_ShopType == ShopType.BOSS)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BossShop(BossShopType.刷新,0));
        }
        // 湮灭之岛
        else if (m_ShopType == ShopType.LostIsland)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RefreshLostShop());
        }     
    }

    /// <summary>
    /// Closes first, then stops in the Menu_PveLevel scene so no home panel is reopened there;
    /// elsewhere it reopens the panel for the shop type.
    /// </summary>
    private void BackDelegate()
    {
            ClosePanel();
            if (UIManager.currentScene == "Menu_PveLevel")
                return;
            if (m_ShopType == ShopType.PVP)
            {
                PanelManagerCtrl.GetPanelComponent<Panel_PVPHome>("PVPHome_Panel").ShowPanel(true);
            }
            else if (m_ShopType == ShopType.BOSS)
            {
                PanelManagerCtrl.GetPanelComponent<Panel_BossInfo>("HomeBossInfo_Panel").ShowPanel(true);
            }
            // 湮灭之岛
            else if (m_ShopType == ShopType.LostIsland)
            {
                PanelManagerCtrl.GetPanelComponent<Panel_LostIslandLevel>("LostIsLand_Panel").ShowPanel(true);
            }
    }

    /// <summary>
    /// Button-click form of BackDelegate; the GameObject argument is ignored.
    /// </summary>
    private void BackDelegate(GameObject gObj)
    {
        BackDelegate();
    }

    /// <summary>
    /// Destroys the dialog by this object's name and shows the bottom bar that Start hid.
    /// </summary>
    private void ClosePanel()
    {
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
        Panel_Top.Instance.ShowBottom(true);
    }

    /// <summary>
    /// PVP reply: the balance is written to PlayerInfomation before InitMoney runs, since InitMoney
    /// reads it from there; then price, slots and balance are redrawn.
    /// </summary>
    private void On_RequestPVPShop(vectorInt pvplist, Int32 pvpMoney, Int32 state, Int32 refreshGold, Int64 freshTime)
    {
        State = state;
        PlayerInfomation.Instance.pvpMoney = pvpMoney;
        RefreshCost = refreshGold;
        NextRefreshTime = (int)freshTime;

        RefreshBtnState();
        InitShopItemInfo(ShopType.PVP, pvplist, State);
        InitMoney();
    }

    /// <summary>
    /// Shared reply for the boss and lost-island shops; it carries no balance, so onMoneyUpdate
    /// only redraws what PlayerInfomation already holds.
    /// </summary>
    private void On_ShopUpdate(ShopType shoptype, vectorInt shopList, Int32 state, Int32 refreshGold, Int64 freshTime)
    {
        Debug.LogError("On_ShopUpdate");
        State = state;
        RefreshCost = refreshGold;
        NextRefreshTime = (int)freshTime;

        RefreshBtnState();
        InitShopItemInfo(shoptype, shopList, State);

        onMoneyUpdate();
    }

    private void onMoneyUpdate()
    {
        InitMoney();
    }

    /// <summary>
    /// After any purchase, each slot re-evaluates its buy state with the State from the last reply.
    /// </summary>
    private void onBuyShopItem()
    {
        for (int i = 0; i < m_ShopItemList.Count; i++)
        {
            m_ShopItemList[i].UpdateBuyState(State);
        }
    }

    /// <summary>
    /// The amount argument is ignored; the balance is reread from PlayerInfomation.
    /// </summary>
    private void onUpdateHonor(int money)
    {
        InitMoney();
    }

    /// <summary>
    /// Slot i shows shopList[i] as an int id with the given type and state; e.g. 6 slots and a
    /// 4-entry list show slots 0 to 3 and hide 4 and 5, and entries beyond the slot count are not
    /// shown.
    /// </summary>
    private void InitShopItemInfo(ShopType shoptype, vectorInt shopList, int state)
    {
        for (int i = 0; i < m_ShopItemList.Count; i++)
        {
            if (i < shopList.Count)
            {
                m_ShopItemList[i].m_Shoptype = shoptype;
                m_ShopItemList[i].Set( (int)(shopList[i]), state);
                NGUITools.SetActive(m_ShopItemList[i].gameObject, true);
            }
            else
            {
                NGUITools.SetActive(m_ShopItemList[i].gameObject, false);
            }
        }
    }

    /// <summary>
    /// Close-dialog event: same close and scene check as BackDelegate, then reopens the source
    /// panel, with the boss info panel's ShowPanel given false.
    /// </summary>
    private void onCloseDlg()
    {
        ClosePanel();
        if (UIManager.currentScene == "Menu_PveLevel")
            return;
        if (m_ShopType == ShopType.PVP)
        {
            PanelManagerCtrl.GetPanelComponent<Panel_PVPHome>("PVPHome_Panel").ShowPanel(true);
        }
        else if (m_ShopType == ShopType.BOSS)
        {
            PanelManagerCtrl.GetPanelComponent<Panel_BossInfo>("HomeBossInfo_Panel").ShowPanel(false);
        }
        // 湮灭之岛
        else if (m_ShopType == ShopType.LostIsland)
        {
            PanelManagerCtrl.GetPanelComponent<Panel_LostIslandLevel>("LostIsLand_Panel").ShowPanel(true);
        }
    }


    /// <summary>
    /// Forwards the shared not-enough-gold event to PlayerInfoDataTool.
    /// </summary>
    private void OnNoEnoughGold()
    {
        PlayerInfoDataTool.OnNoEnoughGold();
    }

    private void OnNoEnoughCoin()
    {
        PlayerInfoDataTool.OnNoEnoughCoin();
    }

    #endregion

}
