/*
 * Founds a guild for each test through Found, then runs the shop or auction commands as that
 * founder in a second run and checks the printed labels. In its first run Found makes the player,
 * founds the guild and donates. It then puts an auction lot up through test_auction.php, and only
 * after that plays the test's commands, so the lot is already there when the auction screen opens.
 */
using System.Net.Http;
using Xunit;

/// <summary>
/// What a guild member spends dedication on: the guild shop and the guild auction. Each test founds a
/// guild and donates 20 gold for 200 dedication; auction lots are put up through test_auction.php.
/// </summary>
public class GuildMarketTests : IClassFixture<ServerProcess>
{
    /// <summary>
    /// Every run logs the player back in and opens the guild screen before anything else.
    /// </summary>
    private const string LogBackIn = GameRun.LogBackIn + "click UIRoot/TopUI_Dlg/m_GuildBtn\n";
    private const string Home = "UIRoot/GuildHome_Panel/";
    private const string Market = "UIRoot/GuildMarket_Panel/m_Grid/Item000/";
    private const string Bid = "UIRoot/GuildMarketAuction_Dlg/";

    private readonly ServerProcess m_Server;

    public GuildMarketTests(ServerProcess server)
    {
        m_Server = server;
    }

    private void Web(string page)
    {
        using (HttpClient web = new HttpClient())
        {
            // Any answer other than "success" from the test page fails the test at once, before
            // the game is played.
            Assert.Equal("success", web.GetStringAsync("http://127.0.0.1:" + m_Server.WebPort + "/" + page).Result);
        }
    }

    /// <summary>A new player who founds the guild and donates to it, then plays the commands; returns what the game printed.</summary>
    private string Found(string nickname, string guild, string commands)
    {
        string prefs = m_Server.NewPlayer(nickname, "level=7&gold=300");
        m_Server.Play(LogBackIn + "type UIRoot/GuildHomeEmpty_Panel/m_GuildCreatePanel/m_NameField " + guild + "\n" +
            "click UIRoot/GuildHomeEmpty_Panel/m_GuildCreatePanel/m_CreateBtn\n" +
            "click " + Home + "m_DonateBtn\nclick UIRoot/GuildDonate_Dlg/m_GoldDonateBtn\n" +
            "type UIRoot/GuildGoldExchange_Dlg/m_InputField 20\nwait 5\nclick UIRoot/GuildGoldExchange_Dlg/m_OkBtn\n", prefs);
        Web("test_auction.php?guild=" + guild + "&item=40001&price=50");
        return m_Server.Play(LogBackIn + commands, prefs);
    }

    [Fact]
    public void TheGuildShopSellsForDedicationAndKeepsGoodsForHigherGuildLevels()
    {
        string output = Found("Shopper", "Shoppers", "click " + Home + "m_ShopBtn\n" +
            "click UIRoot/ShopHome_Dlg/m_ShopItemList/0/m_BuyBtn\nclick UIRoot/BuyVIPItem_Dlg/m_OKBtn\n" +
            "click UIRoot/ShopHome_Dlg/m_ShopItemList/1/m_BuyBtn\nshow");
        Assert.Contains("UIRoot/ShopHome_Dlg/m_Title: label \"Guild Shop\"", output);
        Assert.Contains("UIRoot/ShopHome_Dlg/m_ShopItemList/0/m_NRebatesObj/m_PriceLab01: label \"100[GuildM]\"", output);
        // 100 is left of the 200 dedication after buying the first item at its price of 100.
        Assert.Contains("UIRoot/ShopHome_Dlg/m_MyMoney: label \"100\"", output);
        // The second item is refused because the guild is still level 1.
        Assert.Contains("UIRoot/PopupS_Dlg/m_ContentText: label \"Needs guild level 2.\"", output);
    }

    [Fact]
    public void ABidAboveTheLotsPriceIsPaidInDedicationAndRaisesThePrice()
    {
        string output = Found("Bidder", "Bidders", "click " + Home + "m_AuctionBtn\nshow\n" +
            "click " + Market + "m_BidBtn\ntype " + Bid + "m_PriceInput 50\nclick " + Bid + "m_AuctionBtn\nshow\n" +
            "click UIRoot/PopupS_Dlg/m_OkBtn\nclick " + Market + "m_BidBtn\nclick " + Bid + "m_AuctionBtn\n" +
            "click " + Market + "m_BidBtn\nshow");
        Assert.Contains(Market + "m_NameLab: label \"Small EXP Card\"", output);
        Assert.Contains(Market + "m_PriceLab: label \"50\"", output);
        // A bid equal to the lot's price of 50 is refused; a bid has to be higher than the price.
        Assert.Contains("UIRoot/PopupS_Dlg/m_ContentText: label \"Auction price so low\"", output);
        Assert.Contains(Market + "m_PriceLab: label \"51\"", output);
        // The second bid is sent without typing a price. It raises the lot to 51, paid from the
        // 200 dedication: 200 − 51 = 149.
        Assert.Contains(Bid + "m_Money: label \"149\"", output);
    }
}
