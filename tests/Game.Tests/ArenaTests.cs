/*
 * Drives the game client through the arena and checks the text log it writes. Each test makes a
 * player with NewPlayer and passes the returned prefs to Play, so that GameRun.LogBackIn logs in
 * as that player. Play then runs one string of click, show and wait commands joined by newlines,
 * and the test asserts on the output Play returns. The constants are script fragments and path
 * prefixes that the tests splice into those strings, so each must keep its trailing newline or
 * slash. All three tests share one ServerProcess through the class fixture, so the ladder and
 * every player made on it persist from test to test.
 */
using Xunit;

/// <summary>
/// The arena: the ladder of the server's ten guards (Brave Fox at rank 1 down to Lucky Bear at
/// rank 10) that a player joins at the bottom on first looking for opponents; only the first test
/// here joins it, so its ranks are known.
/// </summary>
public class ArenaTests : IClassFixture<ServerProcess>
{
    /// <summary>
    /// Opens the top bar's PvP button, then the arena entry of the PvP start panel; the closing
    /// newline lets the next command follow directly.
    /// </summary>
    private const string ToArena = "click UIRoot/TopUI_Dlg/m_PvpBtn\nclick UIRoot/PVPStart_Panel/m_Arena\n";
    private const string Challenge = "click UIRoot/PVPHome_Panel/m_ChallengeBtn\n";
    /// <summary>
    /// Prefix of the opponent rows; each row is keyed by a number, so asserts append the key and a
    /// child name. The asserts below show Lucky Bear, rank 10, under 99999989, rank 8 under
    /// 99999991 and rank 7 under 99999992.
    /// </summary>
    private const string Opponents = "UIRoot/PVPChooseOpponent_Panel/m_OpponentItemList/";
    /// <summary>
    /// Ends in "label " so that an assert only has to append the popup's quoted text.
    /// </summary>
    private const string Popup = "UIRoot/PopupS_Dlg/m_ContentText: label ";

    /// <summary>
    /// The one server that xUnit's class fixture hands to every test of this class.
    /// </summary>
    private readonly ServerProcess m_Server;

    public ArenaTests(ServerProcess server)
    {
        m_Server = server;
    }

    [Fact]
    public void AWinOverTheRankAboveTakesItAndItsReplayPlaysFromTheHistory()
    {
        // 30 gold covers the 20-gold cooldown skip later in this run and leaves 10 over, which the
        // money update below checks.
        string prefs = m_Server.NewPlayer("Gladia", "level=20&gold=30");
        // The steps run in this order: show the home, open the opponent choice, change the
        // opponents, then view My Rank. Next the player challenges Lucky Bear (row 99999989) with
        // the first team on auto, and the long wait lets the battle finish before the settlement
        // dialog closes. The run then skips the cooldown through two popups and replays the first
        // history entry.
        string output = m_Server.Play(GameRun.LogBackIn + ToArena + "show\n" + Challenge + "show\n" +
            "click UIRoot/PVPChooseOpponent_Panel/m_ChangeOpponent\nshow\nclick UIRoot/PVPChooseOpponent_Panel/m_BackBtn\n" +
            "click UIRoot/PVPHome_Panel/m_RankingBtn\nclick UIRoot/PVPRank_Panel/m_MyRankBtn\nshow\nclick UIRoot/PVPRank_Panel/m_BackBtn\n" + Challenge +
            "click " + Opponents + "99999989/m_ChallengeBtn\nclick UIRoot/TeamCardSet_Dlg/m_HomeCardTeamListItem/m_TeamBtnList/0\n" +
            "click UIRoot/TeamCardSet_Dlg/m_OkBtn\nwait 60\nclick UIRoot/GameUI(Clone)/m_AutoBtn/m_Btn\nwait 2000\n" +
            "click UIRoot/SettlementData_Dlg/m_CloseBtn\nwait 60\nshow\n" +
            "click UIRoot/PVPHome_Panel/m_ResetBtn\nclick UIRoot/Popup_Dlg/m_OkBtn\nshow\nclick UIRoot/PopupS_Dlg/m_OkBtn\n" +
            "click UIRoot/PVPHome_Panel/m_HistoryBtn\nshow\nclick UIRoot/BattleHistory_Panel/m_Grid/0/m_ReplayBtn\nwait 2000\nshow\n" +
            "click UIRoot/PopupS_Dlg/m_OkBtn\nwait 60", prefs);
        // Off the ladder at first: no rank; then the three guards just above the bottom, and the next three.
        Assert.Contains("On_RequestPvPRankResult, rank:0", output);
        // Ten tries out of ten before any fight. After the win the same label reads 9 of 10.
        Assert.Contains("UIRoot/PVPHome_Panel/m_RemainingLabel: label \"Pv pleft num01 10 10\"", output);
        Assert.Contains(Opponents + "99999989/m_TeamName: label \"Lucky Bear\"", output);
        Assert.Contains(Opponents + "99999991/m_RankLabel: label \"Pvprank 8\"", output);
        Assert.Contains(Opponents + "99999992/m_RankLabel: label \"Pvprank 7\"", output);
        // With no cooldown running there is none to skip.
        Assert.Contains("UIRoot/PVPChooseOpponent_Panel/m_Reset: button disabled", output);
        // Joined at rank 11: My Rank shows the player's own row.
        Assert.Contains("UIRoot/PVPRank_Panel/m_Items/10/m_RankName: label \"Gladia\"", output);
        // The player's side is team 0, so "win team: 0" is the victory that moves the rank from 11
        // to 10.
        Assert.Contains("On_StartPvPGameResult, reason:eSuccess", output);
        Assert.Contains("win team: 0", output);
        // Rank 10 won, a try and the cooldown spent; the cooldown skipped for 20 gold.
        Assert.Contains("On_RequestPvPRankResult, rank:10", output);
        Assert.Contains("UIRoot/PVPHome_Panel/m_RemainingLabel: label \"Pv pleft num01 9 10\"", output);
        // The second figure is gold: 30 − 20 for the skip = 10.
        Assert.Contains("On_UpdateMoneyInfo 500 10", output);
        Assert.Contains("UIRoot/PVPHome_Panel/m_CooldownLabel: label \"Left time02 0 0\"", output);
        Assert.Contains("UIRoot/BattleHistory_Panel/m_Grid/0/m_TypeLab: label \"You attacked\"", output);
        Assert.Contains("On_RequestBattlefieldReplyInfoOK,False", output);
        Assert.Contains(Popup + "\"Replay end\"", output);
        // Splitting on the text and subtracting one counts its occurrences. The history panel must
        // be brought in twice: once when it is opened, and again when the replay ends and returns
        // to it.
        Assert.Equal(2, output.Split("Bring In: BattleHistory_Panel").Length - 1);
    }

    [Fact]
    public void TriesUsedUpAreBoughtWithGoldOnceThePlayerHasIt()
    {
        // pvp=0 leaves no tries at all, and 10 gold is less than a try's price.
        string prefs = m_Server.NewPlayer("Tryhard", "level=20&gold=10&pvp=0");
        // With no tries, the challenge is refused and a buy offer appears. Accepting it fails for
        // lack of gold, and the final show captures that second popup.
        string poor = m_Server.Play(GameRun.LogBackIn + ToArena + Challenge + "show\nclick UIRoot/Popup_Dlg/m_OkBtn\nshow", prefs);
        // SetFigures changes the stored player between runs. The same prefs then log in again as
        // that player, now with 25 gold.
        m_Server.SetFigures("Tryhard", "gold=25");
        string rich = m_Server.Play(GameRun.LogBackIn + ToArena + "click UIRoot/PVPHome_Panel/m_AddBattleBtn\nclick UIRoot/Popup_Dlg/m_OkBtn\nshow", prefs);
        Assert.Contains("On_CreatePvPGameResult, reason:eGS_LessPvPLeftNum", poor);
        Assert.Contains("UIRoot/Popup_Dlg/m_ContentText: label \"Buy arena num tips 20 2\"", poor);
        Assert.Contains("UIRoot/Popup_Dlg/m_ContentText: label \"Not enough gold.\"", poor);
        Assert.Contains("On_BuyPvpNumResult eSuccess", rich);
        // 25 − 20 = 5, so one purchase costs the same 20 gold that the poor run could not pay.
        Assert.Contains("On_UpdateMoneyInfo 500 5", rich);
        // The purchase restores the count to a full 10 of 10.
        Assert.Contains("UIRoot/PVPHome_Panel/m_RemainingLabel: label \"Pv pleft num01 10 10\"", rich);
    }

    [Fact]
    public void TheDefenceTeamIsSetTheLeaderboardShowsATopTeamAndARewardWaitsForItsHour()
    {
        string prefs = m_Server.NewPlayer("Warden", "level=20");
        // Sets the defence team automatically, then asks for the rank reward before it is due.
        // Finally it opens the leaderboard and clicks its top row, which shows that team's cards.
        string output = m_Server.Play(GameRun.LogBackIn + ToArena + "click UIRoot/PVPHome_Panel/m_Auto\nclick UIRoot/PVPHome_Panel/m_ReceiveBtn\nshow\n" +
            "click UIRoot/PopupS_Dlg/m_OkBtn\nclick UIRoot/PVPHome_Panel/m_RankingBtn\nclick UIRoot/PVPRank_Panel/m_Items/0\nshow", prefs);
        Assert.Contains("On_linktoCardArrayResult eSuccess", output);
        Assert.Contains("On_GetPvpRankRwardResult eDayRewardError_NotComplete", output);
        Assert.Contains(Popup + "\"Not complete\"", output);
        Assert.Contains("UIRoot/PVPRank_Panel/m_Items/0/m_RankName: label \"Brave Fox\"", output);
        // Rows are counted from zero, so row 9 is rank 10, just as row 10 held the joined player
        // at rank 11.
        Assert.Contains("UIRoot/PVPRank_Panel/m_Items/9/m_Ranging: label \"Pvprank z 10\"", output);
        Assert.Contains("UIRoot/RandCardShow_Dlg/m_TeamName: label \"Brave Fox\"", output);
        // Slot 2 of the opponent's equipment shows a card at level 19.
        Assert.Contains("UIRoot/RandCardShow_Dlg/m_OppEquipSlots/2/m_Holder/m_Holder/Card(Clone)/m_LevelLab: label \"Card item level 19\"", output);
    }
}
