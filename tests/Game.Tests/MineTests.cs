/*
 * Drives mining through the game client: a private mine dug and spent, a public mine taken and
 * then attacked, and a guild member helping a holder. xUnit builds one ServerProcess and one
 * SecondServer for the whole class but a new MineTests for every test. This lets the guild test
 * point m_Server at the second server without touching the other tests. Web, NewMiner and every
 * Play call read m_Server, so after that switch the whole test, its time and player pages
 * included, runs on the second server. Time is moved per player with test_time.php rather than
 * waited out.
 */
using System;
using System.Net.Http;
using Xunit;

/// <summary>
/// Mines: a dug mine manned with the first team and its fruit collected once it is spent; a
/// searched public mine taken by a fight on auto, found and attacked by another player (whose lone
/// swordsman loses), an attack the holder then finds in the mine history; a guild member helping
/// to hold a mine. Time passes through test_time.php, the server stand-in's page for tests.
/// </summary>
public class MineTests : IClassFixture<ServerProcess>, IClassFixture<MineTests.SecondServer>
{
    /// <summary>A server of its own for a test whose search must find a wild mine, not another test's.</summary>
    public sealed class SecondServer : IDisposable
    {
        /// <summary>
        /// Started when xUnit builds the fixture and stopped through Dispose once the class's tests
        /// are done.
        /// </summary>
        public readonly ServerProcess Server = new ServerProcess();

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    private const string ToMines = "click UIRoot/TopUI_Dlg/m_PvpBtn\nclick UIRoot/PVPStart_Panel/m_MineBtn\n";
    private const string WithFirstTeam = "click UIRoot/TeamCardSet_Dlg/m_HomeCardTeamListItem/m_TeamBtnList/0\nclick UIRoot/TeamCardSet_Dlg/m_OkBtn\n";
    /// <summary>
    /// Searches, dumps the found mine, takes the left button and fights with the first saved team
    /// on auto. It then closes the settlement and match-end dialogs before a last dump.
    /// </summary>
    private const string SearchAndFight = "click UIRoot/Mine_Panel/m_SearchBtn\nshow\nclick UIRoot/SearchMine_Dlg/m_LeftBtn\n" + WithFirstTeam +
        "wait 60\nclick UIRoot/GameUI(Clone)/m_AutoBtn/m_Btn\nwait 2000\nclick UIRoot/SettlementData_Dlg/m_CloseBtn\n" +
        "click UIRoot/MatchEnd_Dlg/m_OkButton\nwait 60\nshow";
    private const string Popup = "UIRoot/PopupS_Dlg/m_ContentText: label ";

    /// <summary>
    /// Not readonly because the guild test swaps in the second server.
    /// </summary>
    private ServerProcess m_Server;
    private readonly ServerProcess m_Second;

    public MineTests(ServerProcess server, SecondServer second)
    {
        m_Server = server;
        m_Second = second.Server;
    }

    /// <summary>
    /// Blocks on .Result; a failed request surfaces as an AggregateException, which fails the test.
    /// </summary>
    private string Web(string page)
    {
        using (HttpClient web = new HttpClient())
        {
            return web.GetStringAsync("http://127.0.0.1:" + m_Server.WebPort + "/" + page).Result;
        }
    }

    /// <summary>A new player of level 20 with 2000 coins; returns the player's PlayerPrefs file.</summary>
    private string NewMiner(string nickname)
    {
        return m_Server.NewPlayer(nickname, "level=20&coin=2000");
    }

    [Fact]
    public void ADugMineIsMannedAndItsFruitCollectedOnceItIsSpent()
    {
        string prefs = NewMiner("Dagny");
        // Digs with the mining button, defends with the first team, then searches again once the
        // only slot is taken.
        string output = m_Server.Play(GameRun.LogBackIn + ToMines + "show\nclick UIRoot/Mine_Panel/m_MiningBtn\nshow\n" +
            "click UIRoot/SearchMine_Dlg/m_LeftBtn\n" + WithFirstTeam + "show\nclick UIRoot/PopupS_Dlg/m_OkBtn\nshow\n" +
            "click UIRoot/Mine_Panel/m_SearchBtn\nshow", prefs);
        // Both counts of the attack label start at 10; one search-and-fight turns the label into 9
        // 10.
        Assert.Contains("UIRoot/Mine_Panel/m_AttackMineLabel: label \"Attack mine 10 10\"", output);
        Assert.Contains("UIRoot/Mine_Panel/m_MineNum: label \"Mine num 0/1\"", output);
        Assert.Contains("UIRoot/SearchMine_Dlg/m_SearchMineResult/m_MineName: label \"Blood garden\"", output);
        Assert.Contains("UIRoot/SearchMine_Dlg/m_LeftLabe: label \"Mine defend\"", output);
        Assert.Contains(Popup + "\"Defendprivate mine sucess\"", output);
        Assert.Contains("UIRoot/Mine_Panel/m_Grid/0001/m_MyName: label \"Dagny\"", output);
        // Eight hours, less the second or so since the mine was taken (the game's clock runs up to a second behind).
        Assert.Matches("UIRoot/Mine_Panel/m_Grid/0001/m_RemainingLabel: label \"Mine remaining (07:59:..|08:00:00)\"", output);
        Assert.Contains("UIRoot/Mine_Panel/m_MineNum: label \"Mine num 1/1\"", output);
        // One mine at a time at VIP level 0.
        Assert.Contains(Popup + "\"Limit number\"", output);

        // Moving Dagny's time eight hours spends the mine, whose remaining time then reads
        // 00:00:00.
        Assert.Equal("success", Web("test_time.php?nickname=Dagny&hours=8"));
        output = m_Server.Play(GameRun.LogBackIn + ToMines + "show\nclick UIRoot/Mine_Panel/m_Grid/0001/m_GetResourcesBtn\nshow", prefs);
        Assert.Contains("UIRoot/Mine_Panel/m_Grid/0001/m_RemainingLabel: label \"Mine remaining 00:00:00\"", output);
        Assert.Contains("UIRoot/Mine_Panel/m_Grid/0001/m_CumulativeProductionLabel01: label \"Mine complete ", output);
        Assert.Contains("On_getMineResourcesResutl,mineID: ", output);
        Assert.Contains("On_abortMineResult: Done.", output);
        // Collecting also ends the mine, so the slot is free again at 0/1.
        Assert.Contains("UIRoot/Mine_Panel/m_MineNum: label \"Mine num 0/1\"", output);
    }

    [Fact]
    public void AGuildMemberInvitedHelpsToHoldAPublicMineWithACard()
    {
        // From here NewMiner, SetFigures, Web and Play all go to the second server.
        m_Server = m_Second;
        string holder = NewMiner("Hjalmar");
        string helper = NewMiner("Helga");
        m_Server.SetFigures("Hjalmar", "gold=100");
        // Neither player has a guild yet, so the guild button opens the empty-guild panel.
        string empty = "click UIRoot/TopUI_Dlg/m_GuildBtn\n";
        // In one run the holder founds Diggers and then takes a public mine by fight.
        m_Server.Play(GameRun.LogBackIn + empty + "type UIRoot/GuildHomeEmpty_Panel/m_GuildCreatePanel/m_NameField Diggers\n" +
            "click UIRoot/GuildHomeEmpty_Panel/m_GuildCreatePanel/m_CreateBtn\n" + ToMines + SearchAndFight, holder);
        m_Server.Play(GameRun.LogBackIn + empty + "type UIRoot/GuildHomeEmpty_Panel/m_GuildSearchPanel/m_SearchField Diggers\n" +
            "click UIRoot/GuildHomeEmpty_Panel/m_GuildSearchPanel/m_SearchBtn\nclick UIRoot/GuildHomeEmpty_Panel/m_GuildSearchPanel/m_Grid/Item000/m_Btn\n" +
            "click UIRoot/GuildDetailInfo_Dlg/m_JoinBtn\n", helper);
        // The holder approves the first applicant, then invites the first member listed, who must
        // be Helga, to mine 0001.
        string output = m_Server.Play(GameRun.LogBackIn + "click UIRoot/TopUI_Dlg/m_GuildBtn\nclick UIRoot/GuildHome_Panel/m_ApplyBtn\n" +
            "click UIRoot/GuildApplicant_Panel/m_Grid/Item000/m_PassBtn\n" + ToMines + "click UIRoot/Mine_Panel/m_Grid/0001/m_InviteBtn\nshow\n" +
            "click UIRoot/MineInvitation_Dlg/m_Grid/00/m_SelectBox\nclick UIRoot/MineInvitation_Dlg/m_InvitationBtn", holder);
        Assert.Contains("UIRoot/MineInvitation_Dlg/m_Grid/00/m_NameLabel: label \"Helga\"", output);
        Assert.Contains("On_inviteSharingMineHoleResult", output);

        // The helper opens the pending invitation, looks at Hjalmar's mine and helps it with the
        // first card offered.
        output = m_Server.Play(GameRun.LogBackIn + ToMines + "show\nclick UIRoot/Mine_Panel/m_ApplyBtn\nclick UIRoot/MineLookInfo_Dlg/m_Grid/00/m_LookBtn\nshow\n" +
            "click UIRoot/MineDetialInfoOther_Panel/m_HelpBtn\nclick UIRoot/SelectCard_Dlg/m_CardGrid/m_CardPrefab(Clone)\nshow", helper);
        Assert.Contains("UIRoot/Mine_Panel/m_ApplyNumLabelParent/m_ApplyNumLabel: label \"1\"", output);
        Assert.Contains("UIRoot/MineDetialInfoOther_Panel/m_MineInfo/m_NameLabel: label \"Hjalmar\"", output);
        Assert.Contains("On_acceptInviteForMineHoleResult", output);
        Assert.Contains(Popup + "\"Done.\"", output);
        Assert.Contains("UIRoot/MineLookInfo_Dlg/m_AlreadyInvitationGrid/00/m_OwnerLabel: label \"Hjalmar\"", output);

        output = m_Server.Play(GameRun.LogBackIn + ToMines + "show", holder);
        // Back on the holder's side, the mine lists Helga as its helper.
        Assert.Contains("UIRoot/Mine_Panel/m_Grid/0001/m_FriendName: label \"Helga\"", output);
    }

    [Fact]
    public void APublicMineTakenInAFightIsAttackedByAnotherAndTheAttackIsInItsHistory()
    {
        string holder = NewMiner("Hadwig");
        string output = m_Server.Play(GameRun.LogBackIn + ToMines + SearchAndFight, holder);
        Assert.Contains("On_UpdateMoneyInfo 1000 0", output);
        Assert.Contains("UIRoot/SearchMine_Dlg/m_SearchMineResult/m_MineName: label \"Blood bath\"", output);
        Assert.Contains("UIRoot/SearchMine_Dlg/m_SearchMineResult/m_CardHolderList/1/m_Holder/Card(Clone)/m_NameLab: label \"Slime\"", output);
        Assert.Contains("UIRoot/SearchMine_Dlg/m_LeftLabe: label \"Mine attacl\"", output);
        Assert.Contains("win team: 0", output);
        Assert.Contains("UIRoot/Mine_Panel/m_AttackMineLabel: label \"Attack mine 9 10\"", output);
        Assert.Contains("UIRoot/Mine_Panel/m_Grid/0001/m_MyName: label \"Hadwig\"", output);
        Assert.Contains("UIRoot/Mine_Panel/m_Grid/0001/m_MineName: label \"Blood bath\"", output);

        // A mine just taken is not found for an hour.
        Assert.Equal("success", Web("test_time.php?nickname=Hadwig&hours=1"));
        // The attacker is made after the hour has passed, so the search can find Hadwig's mine.
        string attacker = NewMiner("Aswin");
        // The swordsman alone loses to the three holding the mine.
        output = m_Server.Play(GameRun.LogBackIn + ToMines + SearchAndFight.Replace("m_HomeCardTeamListItem/m_TeamBtnList/0",
            "m_TeamCardSelect_TeamItem/m_CardSelectPanel/m_Grid/R98_E100_L99_I00"), attacker);
        // The search found one opponent, Hadwig, whose mine the lone card then fails to take.
        Assert.Contains("On_RequestMineHolePvPOpponentOK,Num:1", output);
        Assert.Contains("UIRoot/SearchMine_Dlg/m_SearchMineResult/m_MyName: label \"Hadwig\"", output);
        Assert.Contains("UIRoot/SearchMine_Dlg/m_SearchMineResult/m_CardHolderList/0/m_Holder/Card(Clone)/m_NameLab: label \"[FFFFFF]Swordsman[-]\"", output);
        Assert.Contains("On_StartMineHolePvPGameResult:Done.", output);
        Assert.Contains("win team: 1", output);
        Assert.Contains("On_UpdateAttackBattlefieldReport: True", output);

        // The holder sees one unread battle on the badge, opens the history, which clears the
        // badge, and replays the attack.
        output = m_Server.Play(GameRun.LogBackIn + ToMines + "show\nclick UIRoot/Mine_Panel/m_RecordBtn\nshow\n" +
            "click UIRoot/MineHistroy_Dlg/m_Grid/0/m_ReplayBtn\nwait 60", holder);
        Assert.Contains("UIRoot/Mine_Panel/MineBattleNum/m_MineBattleNumLabel: label \"1\"", output);
        Assert.Contains("UIRoot/MineHistroy_Dlg/m_Grid/0/m_AttackCardList/0/m_Holder/Card(Clone)/m_NameLab: label \"[FFFFFF]Swordsman[-]\"", output);
        // The same output holds both badge values: 1 in the first dump and 0 after the history was
        // viewed.
        Assert.Contains("UIRoot/Mine_Panel/MineBattleNum/m_MineBattleNumLabel: label \"0\"", output);
        Assert.Contains("On_RequestBattlefieldReplyInfoOK,True", output);
        Assert.Contains("Scene Menu_Battle", output);
    }
}
