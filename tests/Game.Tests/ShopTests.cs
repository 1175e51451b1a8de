/*
 * Runs shop, purchase, recharge and event scenarios on a server built with extra starting
 * currency, and checks prices, acknowledgements and top-bar balances in the client output. All
 * tests in the class share one RichServer, so each test makes its own player, either by nickname
 * through the tutorial or with NewPlayer. Expected balances are subtractions from a fresh player's
 * purse. The summon test shows that purse is 1000 gold and 5500 coins: 5500 minus a 200-coin
 * single summon gives 5300, and 1000 minus a 900-gold ten-draw gives 100.
 */
using System;
using Xunit;

/// <summary>A server whose new characters start with 1000 gold, 5000 coins and 110 island honor besides the level's purse.</summary>
public sealed class RichServer : IDisposable
{
    /// <summary>
    /// The currency string goes to the ServerProcess constructor unchanged; it is created once per
    /// fixture and serves every test in ShopTests.
    /// </summary>
    public readonly ServerProcess Server = new ServerProcess("100000:1000,99999:5000,100003:110");

    /// <summary>
    /// xUnit calls Dispose once, after the last ShopTests test, and the call is passed on to the
    /// server's own Dispose.
    /// </summary>
    public void Dispose()
    {
        Server.Dispose();
    }
}

/// <summary>Shops, purchases, recharge and events.</summary>
public class ShopTests : IClassFixture<RichServer>
{
    private const string Shop = "click UIRoot/TopUI_Dlg/m_ShopBtn\n";
    /// <summary>
    /// Dismisses the new-card popup and then the purchase result panel after a summon, so later
    /// steps act on the shop list again.
    /// </summary>
    private const string CloseResult = "click UIRoot/NewCard_Dlg/m_CloseBtn\nwait 100\nclick UIRoot/BuyShopResult_Panel/m_CloseBtn\n";
    /// <summary>
    /// Prefixes of the top-bar balance lines in a show dump; the assertions append the quoted
    /// value.
    /// </summary>
    private const string Gold = "UIRoot/TopUI_Dlg/m_Gold: label ";
    private const string Coin = "UIRoot/TopUI_Dlg/m_Coin: label ";

    private readonly ServerProcess m_Server;

    public ShopTests(RichServer server)
    {
        m_Server = server.Server;
    }

    [Fact]
    public void SummonsDrawCardsForCoinsAndGold()
    {
        string output = m_Server.Play(GameRun.ToHome("Sami") + Shop + "show\n" +
            "click UIRoot/Shop_Panel/m_ShopList/0/m_OnelBtn\nwait 400\n" + CloseResult +
            "click UIRoot/Shop_Panel/m_ShopList/1/m_TenBtn\nwait 400\nshow");
        Assert.Contains("UIRoot/Shop_Panel/m_ShopList/0/m_OnePriceLabel: label \"200[coin]\"", output);
        Assert.Contains("UIRoot/Shop_Panel/m_ShopList/1/m_TenPriceLabel: label \"900[gold]\"", output);
        Assert.Contains("On_BuyItemSuccAck 1", output);
        Assert.Contains("On_BuyItemSuccAck 10", output);
        Assert.Contains("Bring In: BuyShopResult_Panel", output);
        Assert.Contains(Coin + "\"5300\"", output);
        Assert.Contains(Gold + "\"100\"", output);
    }

    [Fact]
    public void AMaterialSoldOnTheLostIslandLeadsToItsShop()
    {
        // NewPlayer returns prefs for a character that already has the given level, so the run
        // starts with LogBackIn instead of the tutorial.
        string prefs = m_Server.NewPlayer("Islay", "level=20");
        // The Archer's evolution stone: its second source is the island's shop, which opens on the island map.
        string output = m_Server.Play(GameRun.LogBackIn + "click UIRoot/TopUI_Dlg/m_CardBtn\nclick UIRoot/CardAllTeam_Panel/m_TeamList/0/m_CardList/2\n" +
            "click UIRoot/CardInfoHome_Panel/m_CardInfoHomeBottom/m_EvolveBtn\nshow\nclick UIRoot/CardAdvanced_Dlg/m_MaterialList/1\nshow\n" +
            "click UIRoot/ToolTipShard_Dlg/m_SearchInfoItem/m_Grid/m_SearchPrefab(Clone)#2/m_GoBtn\nshow\n" +
            "click UIRoot/ShopHome_Dlg/m_ShopItemList/0/m_BuyBtn\nclick UIRoot/BuyVIPItem_Dlg/m_OKBtn\nshow\n" +
            "click UIRoot/ShopHome_Dlg/m_ShopItemList/2/m_BuyBtn\nclick UIRoot/BuyVIPItem_Dlg/m_OKBtn\nshow", prefs);
        // The material row shows 0 of the 3 needed, which is why its sources tooltip is opened
        // next.
        Assert.Contains("UIRoot/CardAdvanced_Dlg/m_MaterialList/1/m_NumLabel: label \"[ff0000]0[-]/3\"", output);
        Assert.Contains("UIRoot/ToolTipShard_Dlg/m_Number: label \"×0\"", output);
        Assert.Contains("Bring In: LostIsLand_Panel", output);
        Assert.Contains("UIRoot/ShopHome_Dlg/m_Title: label \"Island Shop\"", output);
        Assert.Contains("UIRoot/ShopHome_Dlg/m_ShopItemList/2/m_NRebatesObj/m_PriceLab01: label \"100[LM]\"", output);
        Assert.DoesNotContain("%OFF", output);
        Assert.Contains("UIRoot/PopupS_Dlg/m_ContentText: label \"Not enough honor\"", output);
        Assert.Contains("On_LostIslandShop_buy_succeed:2,3,1", output);
        // Item 0 is refused for lack of honor, while item 2 at 100 succeeds and leaves 110 − 100 =
        // 10.
        Assert.Contains("UIRoot/ShopHome_Dlg/m_MyMoney: label \"10\"", output);
    }

    [Fact]
    public void TheFreeSummonWaitsForItsTime()
    {
        string output = m_Server.Play(GameRun.ToHome("Fria") + Shop +
            "click UIRoot/Shop_Panel/m_ShopList/0/m_FreeBtn\nwait 400\n" + CloseResult + "show");
        // The free draw gives one card and costs nothing: coins stay at the starting 5500, the
        // button turns disabled and the count drops to 4/5.
        Assert.Contains("On_BuyShopCardBagForFreeAck,shopType:1cardVec:1", output);
        Assert.Contains("UIRoot/Shop_Panel/m_ShopList/0/m_FreeBtn: button disabled", output);
        Assert.Contains("UIRoot/Shop_Panel/m_ShopList/0/m_FreeNum: label \"4/5\"", output);
        // Carriage returns are removed so the line can be matched up to its newline, which shows
        // the second shop's free button has no disabled suffix.
        Assert.Contains("UIRoot/Shop_Panel/m_ShopList/1/m_FreeBtn: button\n", output.Replace("\r", ""));
        Assert.Contains("UIRoot/TopUI_Dlg/m_ShopNumParent/m_ShopNum: label \"1\"", output);
        Assert.Contains(Coin + "\"5500\"", output);
    }

    [Fact]
    public void TheMysteryShopIsRefreshedAndSellsByVipLevel()
    {
        const string Vip = "UIRoot/ShopVIP_Dlg/";
        string output = m_Server.Play(GameRun.ToHome("Vera") + "click UIRoot/Home_Panel/m_VIPShop\nshow\n" +
            "click " + Vip + "m_RefreshBtn\n" +
            "click " + Vip + "m_ShopItemList/0/m_BuyBtn\nshow\nclick UIRoot/BuyVIPItem_Dlg/m_OKBtn\n" +
            "click " + Vip + "m_ShopItemList/2/m_BuyBtn\nclick UIRoot/BuyVIPItem_Dlg/m_OKBtn\nshow");
        // The refresh costs 20 gold and raises the next refresh price to 40; together with the
        // item 0 purchase, gold falls from 1000 to 930. Item 2 is refused for too low a VIP level.
        Assert.Contains(Vip + "m_RefreshMoney: label \"20[gold]\"", output);
        Assert.Contains(Vip + "m_RefreshMoney: label \"40[gold]\"", output);
        Assert.Contains("UIRoot/BuyVIPItem_Dlg/m_Timeslabel: label \"Buys left: 5/5\"", output);
        Assert.Contains("On_VipShop_buy_succeed:0,1,1", output);
        Assert.Contains(Gold + "\"930\"", output);
        Assert.Contains("UIRoot/Popup_Dlg/m_ContentText: label \"Vip shop vip level so low\"", output);
    }

    [Fact]
    public void TheArenaShopSellsForArenaCoins()
    {
        // The character is created at GameEnum.OPEN_PVP_LEVEL, so the script can reach the arena
        // straight from the PvP button.
        string prefs = m_Server.NewPlayer("Arne", "level=" + GameEnum.OPEN_PVP_LEVEL);
        string output = m_Server.Play(GameRun.LogBackIn +
            "click UIRoot/TopUI_Dlg/m_PvpBtn\nclick UIRoot/PVPStart_Panel/m_Arena\nclick UIRoot/PVPHome_Panel/m_ArenaShopBtn\n" +
            "click UIRoot/ShopHome_Dlg/m_RefreshBtn\nclick UIRoot/ShopHome_Dlg/m_ShopItemList/0/m_BuyBtn\nclick UIRoot/BuyVIPItem_Dlg/m_OKBtn\nshow", prefs);
        Assert.Contains("UIRoot/ShopHome_Dlg/m_Title: label \"Arena Shop\"", output);
        Assert.Contains("UIRoot/ShopHome_Dlg/m_ShopItemList/0/m_NRebatesObj/m_PriceLab01: label \"200[AC]\"", output);
        Assert.Contains("UIRoot/ShopHome_Dlg/m_RefreshMoney: label \"40[gold]\"", output);
        // Only the 20-gold refresh is charged, 1000 − 20 = 980; the item priced at 200 arena coins
        // is refused.
        Assert.Contains(Gold + "\"980\"", output);
        Assert.Contains("UIRoot/PopupS_Dlg/m_ContentText: label \"Less pvp money\"", output);
    }

    [Fact]
    public void OutOfGoldThePlayerIsSentToARechargeThatIsNotPaid()
    {
        // The first ten-draw leaves 100 gold, so the second one at 900 is refused, and the popup's
        // OK opens the recharge dialog.
        string output = m_Server.Play(GameRun.ToHome("Gunn") + Shop +
            "click UIRoot/Shop_Panel/m_ShopList/1/m_TenBtn\nwait 400\n" + CloseResult +
            "click UIRoot/Shop_Panel/m_ShopList/1/m_TenBtn\nshow\nclick UIRoot/Popup_Dlg/m_OkBtn\n" +
            "click UIRoot/Recharge_Dlg/m_Grid/03/m_BuyButton\nshow");
        Assert.Contains("UIRoot/Popup_Dlg/m_ContentText: label \"Not enough gold.\"", output);
        Assert.Contains("Bring In: Recharge_Dlg", output);
        // The purchase is cancelled, so no recharge acknowledgement should appear.
        Assert.Contains("GoogleIAB.purchaseProduct(com.jalvavio.hon.gold100): cancelled, not paid", output);
        Assert.DoesNotContain("On_RechargeGold", output);
        // Searching only after the last recharge dialog checks the balance that follows the
        // cancelled purchase, which stays at 100.
        Assert.Contains(Gold + "\"100\"", output.Substring(output.LastIndexOf("Bring In: Recharge_Dlg")));
    }

    [Fact]
    public void TheFirstRechargeGiftWaitsForARecharge()
    {
        string output = m_Server.Play(GameRun.ToHome("Fiona") + "click UIRoot/Home_Panel/m_FirstRechargeBtn\nshow\n" +
            "click UIRoot/FirstRecharge_Dlg/m_RechargeBtn\nshow");
        // A player who has never recharged sees the gift's three items listed but not collected,
        // so the collect button is disabled and the recharge button leads to the recharge dialog.
        Assert.Contains("On_RequestFirstChargeRewardBagResult isCharged:False vectorItem:3 isGotten:False", output);
        Assert.Contains("UIRoot/FirstRecharge_Dlg/m_Collected: button disabled", output);
        Assert.Contains("Bring In: Recharge_Dlg", output);
    }

    [Fact]
    public void ActivitiesShowRechargeRewardsAndSellEventGoods()
    {
        const string Goods = "UIRoot/Activity_Dlg/m_Panels/2/m_Grid/";
        string output = m_Server.Play(GameRun.ToHome("Adele") + "click UIRoot/Home_Panel/HomeBtnShow/m_ActivityBtn\nshow\n" +
            "click UIRoot/Activity_Dlg/m_Btns/2/m_Btn\nclick " + Goods + "Item001/m_BuyBtn\nclick " + Goods + "Item000/m_BuyBtn\nshow");
        Assert.Contains("UIRoot/Activity_Dlg/m_Btns/0/m_TitleText: label \"Recharge rewards\"", output);
        Assert.Contains("UIRoot/Activity_Dlg/m_Panels/0/m_Grid/Item000/m_NumText: label \"0/100\"", output);
        Assert.Contains("UIRoot/Activity_Dlg/m_Panels/0/m_Grid/Item000/m_BuyBtn: button disabled", output);
        Assert.Contains(Goods + "Item001/m_NumText: label \"1/5\"", output);
        Assert.Contains(Goods + "Item000/m_NumText: label \"1/3\"", output);
        // The two event goods take 300 coins (5500 to 5200) and 60 gold (1000 to 940) together,
        // while the recharge reward sits at 0/100 and its button is disabled.
        Assert.Contains(Coin + "\"5200\"", output);
        Assert.Contains(Gold + "\"940\"", output);
    }

    [Fact]
    public void TheNewPlayerWeekGivesTodaysGiftsAndHalfPriceGoods()
    {
        const string Week = "UIRoot/NewPlayerSupport_Panel/";
        string output = m_Server.Play(GameRun.ToHome("Wilma") + "click UIRoot/Home_Panel/HomeBtnShow/m_SevenDayBtn\n" +
            "click " + Week + "m_EvenyDayList/1/m_ReceiveBtn\nclick " + Week + "m_NewPlayerSupprotHaflPriceItemList/0/m_BuyBtn\nshow\n" +
            "click " + Week + "m_Day02\nshow");
        // Receiving day 1's gift removes its receive button, and one half-price purchase counts 1
        // of 2. From the starting purse, coins rise by 1000 to 6500 and gold falls by 60 to 940.
        Assert.Contains("On_GetSevenDaysRewardResult,1,0,1,Done.", output);
        Assert.DoesNotContain(Week + "m_EvenyDayList/1/m_ReceiveBtn", output);
        Assert.Contains(Week + "m_NewPlayerSupprotHaflPriceItemList/0/m_BuyCount: label \"1/2\"", output);
        Assert.Contains(Coin + "\"6500\"", output);
        Assert.Contains(Gold + "\"940\"", output);
        // Only the output after the last Day 2 button is searched, to check that selecting Day 2
        // shows no receive button for that day.
        Assert.DoesNotContain(Week + "m_EvenyDayList/2/m_ReceiveBtn", output.Substring(output.LastIndexOf("m_Day02: button")));
    }
}
