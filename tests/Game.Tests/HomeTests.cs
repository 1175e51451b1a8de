/*
 * Checks the home screen, player information, energy and touchstone purchases, and VIP privileges
 * through scripted runs. Two class fixtures give two servers. GoldServer's new characters get the
 * gold it is built with, while the plain ServerProcess gives none, so both the gold-spending paths
 * and the no-gold paths can be played. Each test reaches home under its own nickname through
 * GameRun.ToHome.
 */
using System;
using System.IO;
using Xunit;

/// <summary>A server whose new characters start with 100 gold.</summary>
public sealed class GoldServer : IDisposable
{
    /// <summary>
    /// The item list is passed to ServerProcess as given; the server lasts for the whole class and
    /// is disposed once.
    /// </summary>
    public readonly ServerProcess Server = new ServerProcess("100000:100");

    public void Dispose()
    {
        Server.Dispose();
    }
}

/// <summary>The home screen, the player's information, energy and coin purchases, VIP privileges.</summary>
public class HomeTests : IClassFixture<GoldServer>, IClassFixture<ServerProcess>
{
    private const string Info = "click UIRoot/TopUI_Dlg/m_InfoBtn\n";
    private const string BuyHope = "click UIRoot/PlayerInformation_Dlg/m_EnergyAddBtn\nclick UIRoot/Popup_Dlg/m_OkBtn\n";
    private const string Exchange = "click UIRoot/TouchStone_Dlg/m_Exchange01\n";

    private readonly ServerProcess m_Server;
    /// <summary>New characters without gold.</summary>
    private readonly ServerProcess m_Poor;

    public HomeTests(GoldServer server, ServerProcess poor)
    {
        m_Server = server.Server;
        m_Poor = poor;
    }

    [Fact]
    public void TheHomeModelIsChosenAndKeptForTheNickname()
    {
        const string Models = "UIRoot/CardSelectModel_Dlg/m_Obj/m_GridDemons/m_PbDemos(Clone)";
        // A fresh file in the temp folder, named with a new Guid, so no earlier choice is stored
        // in it. After the run it is read back to see the choice saved for the nickname.
        string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        string output = m_Server.Play(GameRun.ToHome("Hanna") + "show\nclick UIRoot/Home_Panel/m_loadMonsterModel\n" +
            "click " + Models + "\nshow\nclick UIRoot/CardSelectModel_Dlg/m_OkButton", prefs);
        Assert.Contains("UIRoot/TopUI_Dlg/m_Username: label \"Hanna\"", output);
        Assert.Contains("Bring In: CardSelectModel_Dlg", output);
        // The model clicked is marked chosen, and no other.
        Assert.Single(output.Split('\n'), l => l.Contains("/m_SelectObj:") && l.StartsWith(Models));
        // The saved entry is tab-separated: nickname, type, value.
        Assert.Contains("Hanna\tint\t1001010", File.ReadAllText(prefs));
    }

    [Fact]
    public void NewsAndTheMenuBar()
    {
        string output = m_Server.Play(GameRun.ToHome("Henrik") + "click UIRoot/Home_Panel/m_BrowBtn\n" +
            "click UIRoot/TopUI_Dlg/m_CardBtn\nclick UIRoot/TopUI_Dlg/m_HomeBtn\nshow");
        // Opening the news is printed as a Browser.Open call on GameEnum's promo address.
        Assert.Contains("Browser.Open: " + GameEnum.PROMO_URL + "mainframe.html", output);
        Assert.Contains("Bring In: CardAllTeam_Panel", output);
        Assert.Contains("UIRoot/Home_Panel/m_TouchStone: button", output);
    }

    [Fact]
    public void PlayerInformationAndVipPrivileges()
    {
        string output = m_Server.Play(GameRun.ToHome("Hilda") + Info + "show\nclick UIRoot/PlayerInformation_Dlg/m_PermissionViewBtn\nshow");
        Assert.Contains("UIRoot/PlayerInformation_Dlg/m_Gold: label \"100\"", output);
        Assert.Contains("UIRoot/PlayerInformation_Dlg/m_Energy: label \"52/52\"", output);
        // The three starting cards of the four that can be collected.
        Assert.Contains("UIRoot/PlayerInformation_Dlg/m_Demon: label \"Cards: 3/4\"", output);
        Assert.Contains("UIRoot/VIPInfo_Dlg/_ContentGrid/01/_Hope: label \"Restore hope 3\"", output);
    }

    [Fact]
    public void EnergyIsBoughtForGoldTwiceADayAtVipZero()
    {
        string output = m_Server.Play(GameRun.ToHome("Horst") + Info + BuyHope + "show\nclick UIRoot/PopupS_Dlg/m_OkBtn\n" +
            BuyHope + "click UIRoot/PopupS_Dlg/m_OkBtn\n" + BuyHope + "show");
        // Two purchases took energy from 52 to 104, above its cap of 52, and gold from 100 to 70.
        // The third purchase is refused.
        Assert.Contains("UIRoot/PlayerInformation_Dlg/m_Energy: label \"104/52\"", output);
        Assert.Contains("UIRoot/PlayerInformation_Dlg/m_Gold: label \"70\"", output);
        Assert.Contains("On_BuyHopeResult eCannotBuyMore", output);
    }

    [Fact]
    public void TheTouchstoneExchangesGoldForCoinsThreeTimesADay()
    {
        // Four exchanges are tried on 100 gold. The first costs 10 and leaves 2 of 3 for the day.
        // After the next two, 40 gold remain, so 60 was spent in all, and the fourth is turned
        // away.
        string output = m_Server.Play(GameRun.ToHome("Hugo") + "click UIRoot/Home_Panel/m_TouchStone\n" + Exchange + "show\n" +
            Exchange + Exchange + Exchange + "show");
        Assert.Contains("coins for 10 gold.", output);
        Assert.Contains("UIRoot/TouchStone_Dlg/m_TodayExchange: label \"Exchanges left: 2/3\"", output);
        Assert.Contains("UIRoot/TopUI_Dlg/m_Gold: label \"40\"", output);
        // Three a day at VIP 0: the fourth click gets the VIP tip, which offers a recharge.
        Assert.Contains("UIRoot/Popup_Dlg/m_ContentText: label \"Touchstone\"", output);
    }

    [Fact]
    public void WithoutGoldTheTouchstoneOffersGold()
    {
        string output = m_Poor.Play(GameRun.ToHome("Heike") + "click UIRoot/Home_Panel/m_TouchStone\n" + Exchange + "show");
        Assert.Contains("UIRoot/Popup_Dlg/m_ContentText: label \"Not enough gold.\"", output);
        Assert.Contains("UIRoot/Popup_Dlg/m_OkText: label \"Get gold\"", output);
        // The refused exchange does not use up one of the day's three.
        Assert.Contains("UIRoot/TouchStone_Dlg/m_TodayExchange: label \"Exchanges left: 3/3\"", output);
    }
}
