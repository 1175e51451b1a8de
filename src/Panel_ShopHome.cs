/*
 * Shows the boss, lost-island, PVP or guild shop in one panel, switching currency icon, title,
 * requests and return panel on m_ShopHomeType. Start subscribes to MenuObject events and wires the
 * buttons; Set then clears the slots, sends the type's shop request behind a wait indicator and
 * draws title and balance. The request-succeeded event stores the refresh price, countdown and
 * activity flag and fills the item slots, while buy-succeeded, bag and currency events update
 * slots or the balance in place. On teardown the panel unsubscribes, settles the bottom bar and
 * calls onBackPanel if a caller set it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Panel_ShopHome : MonoBehaviour {

    #region 字段

    /// <summary>
    /// Optional callback invoked from OnDestroy; while it is set, BackDelegate skips reopening the
    /// type's home panel and leaves the return to that callback.
    /// </summary>
    public delegate void OnBackPanel();
    public OnBackPanel onBackPanel;

    [SerializeField]
    private NGUILabel m_Title;

    [SerializeField]
    private NGUILabel m_MyMoney;

    [SerializeField]
    private NGUILabel m_RefreshMoney;

    [SerializeField]
    private NGUIGrid m_Grid;

    [SerializeField]
    private List<ShopHomeItem> m_ShopItemList;

    [SerializeField]
    private XUIButton m_RefreshBtn;

    [SerializeField]
    private XUIButton m_BackBtn;

    [SerializeField]
    private NGUILabel m_RefreshTime;

    [SerializeField]
    private NGUISprite m_MoneySprit;

    /// <summary>
    /// Set overwrites it, and every branch in this class keys on it; unlisted types leave the
    /// balance text empty and send no request.
    /// </summary>
    public ShopHomeType m_ShopHomeType;

    /// <summary>
    /// Countdown value from the last request reply, displayed every frame and changed only when a
    /// reply arrives.
    /// </summary>
    private int mNextRefreshTime;
    /// <summary>
    /// Refresh price in gold; 0 until the first reply, which keeps the refresh button disabled.
    /// </summary>
    private int RefreshCost;
    /// <summary>
    /// Activity flag from the last reply, passed to every item slot when slots are filled.
    /// </summary>
    private bool mHasActivities;
    #endregion

    #region 系统函数

    void Start()
    {
        Panel_Top.Instance.ShowBottom(false);

        MenuObject.Instance.onCloseDlg += onCloseDlg;
        MenuObject.Instance.OnNoEnoughGold += OnNoEnoughGold;
        MenuObject.Instance.OnNoEnoughCoin += OnNoEnoughCoin;

        MenuObject.Instance.onShop_buy_succeed += OnShop_Buy_succeed;
        MenuObject.Instance.onShop_request_succeed += OnShop_Request_succeed;
        // The PVP money event passes an amount, so it goes through InitMoney01; the other currency
        // events call InitMoney directly and redraw whichever currency the current type shows.
        MenuObject.Instance.on_UpdatePvpMoney += InitMoney01;
        MenuObject.Instance.onUpdateLostIslandMoney += InitMoney;
        MenuObject.Instance.onBossMoneyUpdate += InitMoney;

		MenuObject.Instance.onUpdateGetDedicate += InitMoney;

        InputManager.Instance.Register(BackDelegate);
        MenuObject.Instance.onBagUpdate += onBagUpdate;
        // Only wires buttons and draws the refresh price; the shop contents come from Set, which
        // sends the request.
        Init();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onCloseDlg -= onCloseDlg;
        MenuObject.Instance.OnNoEnoughGold -= OnNoEnoughGold;
        MenuObject.Instance.OnNoEnoughCoin -= OnNoEnoughCoin;

        MenuObject.Instance.onShop_buy_succeed -= OnShop_Buy_succeed;
        MenuObject.Instance.onShop_request_succeed -= OnShop_Request_succeed;
        MenuObject.Instance.onBagUpdate -= onBagUpdate;
        MenuObject.Instance.on_UpdatePvpMoney -= InitMoney01;
        MenuObject.Instance.onUpdateLostIslandMoney -= InitMoney;
        MenuObject.Instance.onBossMoneyUpdate -= InitMoney;

        MenuObject.Instance.onUpdateGetDedicate -= InitMoney;
        
        InputManager.Instance.UnRegister(BackDelegate);

        // Each Panel_Top call in teardown is guarded against a null instance. This lost-island
        // check runs before the if/else below, which sets the bar again for every non-guild type,
        // so for lost-island that later result is what remains.
        if (m_ShopHomeType == ShopHomeType.ShopHomeType_LostIsLand
             && Panel_Top.Instance != null)
        {
            Panel_Top.Instance.ShowBottom(false);
        }

        // Guild shops, and any shop in the Menu_PveLevel scene, end with the bar hidden; all other
        // cases show it.
        if (m_ShopHomeType == ShopHomeType.ShopHOmeType_Guild)
        {
            if (Panel_Top.Instance != null)
                Panel_Top.Instance.ShowBottom(false);
        }
        else
            if (UIManager.currentScene == "Menu_PveLevel")
            {
                if (Panel_Top.Instance != null)
                    Panel_Top.Instance.ShowBottom(false);
            }
            else
            {
                if (Panel_Top.Instance != null)
                    Panel_Top.Instance.ShowBottom(true);
            }

        // Runs last, after the bar is settled, so the callback sees the final bottom-bar state.
        if (onBackPanel != null)
        {
            onBackPanel();
        }
    }

    void Update()
    {
        // Redraws the countdown each frame in the hour-based format.
        InitRefreshTime();
    }

    #endregion

    #region 功能函数

    private void Init()
    {
        InitDelegate();
        InitRefreshBtn();
    }

    private void InitInfo()
    {
        InitTitle();
        InitMoney();
    }

    /// <summary>
    /// Adapter for the PVP money event; the amount is ignored and the balance reread.
    /// </summary>
    private void InitMoney01(int money)
    {
        InitMoney();
    }

    private void InitMoney()
    {
        // Only the balance label is checked for null; m_MoneySprit must be assigned for the four
        // known types.
        if (m_MyMoney == null)
            return;
        if (m_ShopHomeType == ShopHomeType.ShopHomeType_Boss)
        {
            // Each known type swaps the icon, then MakePixelPerfect resizes it to the new sprite's
            // native size.
            m_MoneySprit.spriteName = "raidboss";
            m_MoneySprit.MakePixelPerfect();
            m_MyMoney.text = string.Format( "{0}", PlayerInfomation.Instance.BossMoney );  
        }
        else if (m_ShopHomeType == ShopHomeType.ShopHomeType_PVP)
        {
            m_MoneySprit.spriteName = "ArenaCoin";
            m_MoneySprit.MakePixelPerfect();
            m_MyMoney.text = string.Format("{0}", PlayerInfomation.Instance.pvpMoney);
        
        }
        else if (m_ShopHomeType == ShopHomeType.ShopHomeType_LostIsLand)
        {
            m_MoneySprit.spriteName = "zidao";
            m_MoneySprit.MakePixelPerfect();
            m_MyMoney.text = string.Format("{0}", PlayerInfomation.Instance.LostIslandMoney);
        
        }
        else if(m_ShopHomeType ==  ShopHomeType.ShopHOmeType_Guild)
        {
            m_MoneySprit.spriteName = "clan1230";
            m_MoneySprit.MakePixelPerfect();
            // The guild balance comes from the player's clan data.
            m_MyMoney.text = string.Format( "{0}", PlayerInfomation.Instance.Clan.MyDedicate );        
        }
        else
            m_MyMoney.text = string.Empty;
    }

    /// <summary>
    /// Types other than the four known ones keep whatever title the label already holds.
    /// </summary>
    private void InitTitle()
    {
        if (m_ShopHomeType == ShopHomeType.ShopHomeType_Boss)
        {
            m_Title.text = StringLoc.Loc("tTitleBossShop");
        }
        else if (m_ShopHomeType == ShopHomeType.ShopHomeType_LostIsLand)
        {
            m_Title.text = StringLoc.Loc("tTitleLostIslandShop");
        }
        else if (m_ShopHomeType == ShopHomeType.ShopHomeType_PVP)
        {
            m_Title.text = StringLoc.Loc("tTitlePVPShop");
        }
        else if (m_ShopHomeType == ShopHomeType.ShopHOmeType_Guild)
        {
            m_Title.text = StringLoc.Loc("tTitleGuildShop");
        }
    }

    private void InitDelegate()
    {
        m_BackBtn.AddClickDelegate(BackDelegate);
        m_RefreshBtn.AddClickDelegate(RefreshDelegate);
    }

    private void InitRefreshTime()
    {
        if (m_RefreshTime != null)
        {
            m_RefreshTime.text = PlayerInfoDataTool.LeftTime03_Hour(mNextRefreshTime);
        }
    }

    private void InitRefreshBtn()
    {
        // The price is always labeled in gold; the button is disabled only while the cost is 0.
        m_RefreshMoney.text = RefreshCost + GameEnum.GetMoneyType(MoneyType.GOLD);

        m_RefreshBtn.isEnabled = !(RefreshCost == 0);
    }

    /// <summary>
    /// Fills slots in order with items cast to ShopItem_struct, plus the current type and activity
    /// flag; e.g. 8 slots and 5 items fill slots 0 to 4 and hide 5 to 7 and call MakeDestroy on
    /// them, and an empty list clears them all.
    /// </summary>
    private void InitShopItemInfo(vectorShopItems shopList)
    {
        for (int i = 0; i < m_ShopItemList.Count; i++)
        {
            if (i < shopList.Count)
            {
                m_ShopItemList[i].Set((ShopItem_struct)shopList[i],m_ShopHomeType,mHasActivities);
                NGUITools.SetActive(m_ShopItemList[i].gameObject, true);
            }
            else
            {
                NGUITools.SetActive(m_ShopItemList[i].gameObject, false);
                m_ShopItemList[i].MakeDestroy(); 
            }   
        }
    }

    /// <summary>
    /// The lost-island shop leaves the bottom bar as it is; other types show it again here.
    /// </summary>
    private void ClosePanel()
    {
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
        if( m_ShopHomeType != ShopHomeType.ShopHomeType_LostIsLand ) { Panel_Top.Instance.ShowBottom(true); }
    }

    /// <summary>
    /// Close-dialog event: unlike BackDelegate it ignores onBackPanel and always reopens the type's
    /// source panel outside Menu_PveLevel.
    /// </summary>
    private void onCloseDlg()
    {
        ClosePanel();
        if (UIManager.currentScene == "Menu_PveLevel")
            return;
        if (m_ShopHomeType == ShopHomeType.ShopHomeType_PVP)
        {
            PanelManagerCtrl.GetPanelComponent<Panel_PVPHome>("PVPHome_Panel").ShowPanel(true);
        }
        else if (m_ShopHomeType == ShopHomeType.ShopHomeType_Boss)
        {
            PanelManagerCtrl.GetPanelComponent<Panel_BossInfo>("HomeBossInfo_Panel").ShowPanel(true);
        }
        else if (m_ShopHomeType == ShopHomeType.ShopHomeType_LostIsLand)
        {
            PanelManagerCtrl.GetPanelComponent<Panel_LostIslandLevel>("LostIsLand_Panel").ShowPanel(true);
        }
        else if (m_ShopHomeType == ShopHomeType.ShopHOmeType_Guild)
        {
            PanelManagerCtrl.GetPanelComponent<Panel_GuildHome>("GuildHome_Panel").ShowPanel(true);
        }
    }

    /// <summary>
    /// Shows the wait indicator, then sends the type's refresh request; this panel receives the new
    /// list through OnShop_Request_succeed.
    /// </summary>
    private void RefreshDelegate(GameObject gObj)
    {

        PanelManagerCtrl.ShowWait();
        switch (m_ShopHomeType)
        {
            // 雇佣商店刷新请求
            case ShopHomeType.ShopHomeType_Boss:
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RaidBossShop_refresh());
                break;
            // 湮灭之岛
            case ShopHomeType.ShopHomeType_LostIsLand:
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.LostIslandShop_refresh());
                break;
            // 竞技场商店刷新请求
            case ShopHomeType.ShopHomeType_PVP:
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ArenaPvpShop_refresh());
                break;

            // 公会商店刷新请求
            case ShopHomeType.ShopHOmeType_Guild:
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildShop_refresh());
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Each type has its own request message, but this panel listens for the reply only on
    /// onShop_request_succeed.
    /// </summary>
    private void RequestShopHomeInfo()
    {
        PanelManagerCtrl.ShowWait();
        switch (m_ShopHomeType)
        {
            // 雇佣商店
            case ShopHomeType.ShopHomeType_Boss:
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RaidBossShop_request());
                break;
            // 湮灭之岛
            case ShopHomeType.ShopHomeType_LostIsLand:
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.LostIslandShop_request());
                break;
            // 竞技场商店
            case ShopHomeType.ShopHomeType_PVP:
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ArenaPvpShop_request());
                break;          
            // 公会商店请求
            case ShopHomeType.ShopHOmeType_Guild:
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildShop_request());
               break;
            default:
                break;
        }
    }

    private void BackDelegate(GameObject gObj)
    {
        BackDelegate();
    }

    /// <summary>
    /// Closes, then stops in Menu_PveLevel or when onBackPanel is set, since OnDestroy invokes that
    /// callback; otherwise reopens the source panel.
    /// </summary>
    private void BackDelegate()
    {
            ClosePanel();
            if (UIManager.currentScene == "Menu_PveLevel")
                return;
                
            if (onBackPanel != null)
            {
                return;
            }
            if (m_ShopHomeType == ShopHomeType.ShopHomeType_PVP)
            {
              
                    PanelManagerCtrl.GetPanelComponent<Panel_PVPHome>("PVPHome_Panel").ShowPanel(true);

            }
            else if (m_ShopHomeType == ShopHomeType.ShopHomeType_Boss)
            {

                    PanelManagerCtrl.GetPanelComponent<Panel_BossInfo>("HomeBossInfo_Panel").ShowPanel(true);

            }// 湮灭之岛  返回湮灭之岛面板
            else if (m_ShopHomeType == ShopHomeType.ShopHomeType_LostIsLand)
            {

                PanelManagerCtrl.GetPanelComponent<Panel_LostIslandLevel>("LostIsLand_Panel").ShowPanel(true);

            }
            else if (m_ShopHomeType == ShopHomeType.ShopHOmeType_Guild)
            {
                PanelManagerCtrl.GetPanelComponent<Panel_GuildHome>("GuildHome_Panel").ShowPanel(true);
            }
    }


    /// <summary>
    /// The type must be set first, because clearing, the request, title and balance all branch on
    /// it; the empty list hides and clears every slot until the reply arrives.
    /// </summary>
    public void Set(ShopHomeType pShopHomeTyp)
    {
        m_ShopHomeType = pShopHomeTyp;
        InitShopItemInfo(new vectorShopItems());

        RequestShopHomeInfo();

        InitInfo();
    }

    /// <summary>
    /// Only slots whose IsEqual matches both position and id take the new count, so equal ids at
    /// different positions stay separate.
    /// </summary>
    private void OnShop_Buy_succeed(int Postion, int Id, int BuyCount)
    {
        for (int i = 0; i < m_ShopItemList.Count; i++)
        {
            if (m_ShopItemList[i].IsEqual(Postion, Id))
            {
                m_ShopItemList[i].UpdateBuyCount(BuyCount);
            }
        }
    }

    /// <summary>
    /// mHasActivities must be stored before InitShopItemInfo, which passes it to each slot; the
    /// refresh price and countdown are stored before the button and label redraw.
    /// </summary>
    private void OnShop_Request_succeed(Int32 NextRefreshTime, Int32 PlayerRefreshCount, Int32 RefreshNeedGold, Boolean HasActivities, vectorShopItems VipShopItems)
    {
        RefreshCost = RefreshNeedGold;
        this.mNextRefreshTime = NextRefreshTime;

        mHasActivities = HasActivities;
               
        InitRefreshBtn();
        InitShopItemInfo(VipShopItems);
    }

    /// <summary>
    /// Inventory changed: each slot redraws its icon.
    /// </summary>
    private void onBagUpdate()
    {
        for (int i = 0; i < m_ShopItemList.Count; i++)
        {
            m_ShopItemList[i].UpdateIcon();
        }
    }

	private void onUpdateGetDedicate()
	{
	}
    /// <summary>
    /// Asks for confirmation to go to the recharge screen; GoToVIP receives the answer.
    /// </summary>
    private void onGoToVip()
    {
        PanelManagerCtrl.ShowConfirm(StringLoc.Loc("eVipShop_VipLevelSoLow"), GoToVIP);
    }
	/// <summary>
	/// Only on Yes: closes this shop, opens the recharge dialog and hides the home panel; any other
	/// result changes nothing.
	/// </summary>
	private void GoToVIP(PopupEndResult result)
    {
        if (result == PopupEndResult.Yes)
        {
            PanelManagerCtrl.DestroyDialog(this.gameObject.name);
            PanelManagerCtrl.ShowDialog("Recharge_Dlg");
            PanelManagerCtrl.GetPanelComponent<Panel_Home>("Home_Panel").Show(false);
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
