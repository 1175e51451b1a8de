/*
 * Each test makes a level-30 player on the shared server and opens the event dialog from home.
 * Before and after are told apart by where lines fall in one run's output. Either an early line's
 * index is compared with a later one, or the output is split at an ack.
 */
using Xunit;

/// <summary>
/// The PvE event, open from the server's start: its dialog from home, its map from the event
/// home, the board and the player's rank, and the gacha box its points draw from. Players reach
/// level 30 (and event points to spend) through test_player.php, then log back in.
/// </summary>
public class PveEventTests : IClassFixture<ServerProcess>
{
    private const string EventDialog = "click UIRoot/Home_Panel/HomeBtnShow/m_PveEventBtn\n";
    /// <summary>
    /// Opens the leaderboard, waits for its data, then jumps to the player's own rank and dumps.
    /// </summary>
    private const string MyRank = "click UIRoot/PveEvent_Dlg/m_LeaderboardBtn\nwait 150\nclick UIRoot/PveEventLeaderBoard_Dlg/m_CheckBtn\nshow\n";
    private const string Box = "UIRoot/PveEventGiftReward_Dlg/";

    private readonly ServerProcess m_Server;

    public PveEventTests(ServerProcess server)
    {
        m_Server = server;
    }

    [Fact]
    public void AnEventMapWonFromTheEventHomePutsThePlayerOnTheBoard()
    {
        string prefs = m_Server.NewPlayer("Festa", "level=30");
        // Checks the rank first, then goes through the PvP panel to the event map. It wins that
        // map's small arena with the first team on auto and comes home to check the rank again.
        string output = m_Server.Play(GameRun.LogBackIn + EventDialog + MyRank +
            "click UIRoot/PveEventLeaderBoard_Dlg/m_CloseBtn\nclick UIRoot/PveEvent_Dlg/m_CloseBtn\n" +
            "click UIRoot/TopUI_Dlg/m_PvpBtn\nclick UIRoot/PVPStart_Panel/m_EventBtn\nshow\n" +
            "click UIRoot/HomeEvent_Panel/Maps/m_Grid/0199End:0/m_EnterBtn\nwait 60\n" +
            "click UIRoot/PveLevel_Panel/m_LevelHolder/m_PrefabSmallArena(Clone)\nclick UIRoot/PveLevel_Panel/m_StartBtn\n" +
            "click UIRoot/TeamCardSet_Dlg/m_HomeCardTeamListItem/m_TeamBtnList/0\nclick UIRoot/TeamCardSet_Dlg/m_OkBtn\nwait 60\n" +
            "click UIRoot/GameUI(Clone)/m_AutoBtn/m_Btn\nwait 2000\nshow\nclick UIRoot/MatchEnd_Dlg/m_OkButton\nwait 30\n" +
            "click UIRoot/PveLevel_Panel/m_BigBackBtn\nwait 60\nclick UIRoot/TopUI_Dlg/m_HomeBtn\n" + EventDialog + "show\n" + MyRank, prefs);
        // The end time shows hours from 160 to 169, for example "167:59:58".
        Assert.Matches("UIRoot/PveEvent_Dlg/m_EndInTime: label \"16\\d:\\d\\d:\\d\\d\"", output);
        int before = output.IndexOf("UIRoot/PveEventLeaderBoard_Dlg/m_MyRankLab: label \"My rank: 0\"");
        Assert.True(before > 0);
        Assert.Contains("UIRoot/HomeEvent_Panel/Maps/m_Grid/0199End:0/m_NameLabel: label \"Festival Grounds\"", output);
        Assert.Contains("On_CreateMissionGameOK, mapID : 40101", output);
        Assert.Contains("win team: 0", output);
        // In the expected text, each item line ends in a backslash and an n, not in a newline.
        Assert.Contains("UIRoot/MatchEnd_Dlg/m_Reward: label \"99999 x 200\\n20100 x 100\\n\"", output);
        Assert.Contains("UIRoot/PveEvent_Dlg/m_Point/m_NumLabel: label \"100\"", output);
        Assert.Contains("UIRoot/PveEventLeaderBoard_Dlg/m_List/0/m_NameLabel: label \"Festa\"", output);
        Assert.Contains("UIRoot/PveEventLeaderBoard_Dlg/m_List/0/m_ScoreLabel: label \"100\"", output);
        // Rank 1 must appear after rank 0, so it comes from the check made after the win.
        Assert.True(output.IndexOf("UIRoot/PveEventLeaderBoard_Dlg/m_MyRankLab: label \"My rank: 1\"") > before);
    }

    [Fact]
    public void TheEventBoxDrawsForPointsUntilTheyAreTooFew()
    {
        // Points 160 afford one draw at 100: 60 are left, too few for a second draw, and the draw
        // count drops from 10 to 9.
        string prefs = m_Server.NewPlayer("Boxer", "level=30&points=160");
        string output = m_Server.Play(GameRun.LogBackIn + EventDialog + "click UIRoot/PveEvent_Dlg/m_GiftRewardBtn\nshow\n" +
            "click " + Box + "m_SummonBtn\nwait 200\nclick UIRoot/BuyShopResult_Panel/m_CloseBtn\nshow\n" +
            "click " + Box + "m_SummonBtn\nclick " + Box + "m_RefreshBtn\nclick UIRoot/Popup_Dlg/m_OkBtn\nshow", prefs);
        // Everything before the buy ack is the box before drawing; everything after is its state
        // after.
        int drawn = output.IndexOf("On_BuyItemSuccAck 1");
        Assert.True(drawn > 0);
        string before = output.Substring(0, drawn);
        string after = output.Substring(drawn);
        Assert.Contains(Box + "m_SummonLabel: label \"Pve event summon num 10 10\"", before);
        Assert.Contains(Box + "m_BagList/0/m_RemainLabel: label \"1/1\"", before);
        Assert.Contains(Box + "m_MyPveEventMoneyLab: label \"Pve even pyo1 160\"", before);
        // Removing carriage returns lets "button" followed by a newline match, which a disabled
        // button's line does not.
        Assert.Contains(Box + "m_SummonBtn: button\n", before.Replace("\r", ""));
        Assert.Contains("Bring In: BuyShopResult_Panel", after);
        Assert.Contains(Box + "m_SummonLabel: label \"Pve event summon num 9 10\"", after);
        Assert.Contains(Box + "m_MyPveEventMoneyLab: label \"Pve even pyo1 60\"", after);
        Assert.Contains(Box + "m_SummonBtn: button disabled", after);
        Assert.Contains("nothing to click there", after);
        // The refresh is answered with this popup.
        Assert.Contains("UIRoot/PopupS_Dlg/m_ContentText: label \"Not finishend\"", after);
    }
}
