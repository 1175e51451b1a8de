/*
 * Drives the client through the tutorial and the level-map stages and asserts on the log that Play
 * returns. The constants are command fragments joined in order: ToLevelMap opens the map,
 * PlainsOne selects the stage and HardMode switches its difficulty. After that, a Start constant
 * begins the battle, and either Quit or an auto battle ends it. Every fragment ends in a newline
 * so that it can be concatenated with the next one. All tests share one ServerProcess through the
 * class fixture and use different player names. Players are made through NewPlayer, and the
 * returned prefs are passed to Play with GameRun.LogBackIn.
 */
using Xunit;

/// <summary>
/// Battles: the tutorial battle of a new character, and the PvE stages of the level map (Plains 1,
/// the first tile, its hard stage and the nightmare stage that opens), fought on auto or quit from
/// the pause dialog. Players reach their figures through test_player.php, the server stand-in's
/// page for tests, then log back in.
/// </summary>
public class BattleTests : IClassFixture<ServerProcess>
{
    /// <summary>
    /// Opens the PvE home from the top bar and enters the map whose grid key is 989899. The wait
    /// gives the level map time to load.
    /// </summary>
    private const string ToLevelMap =
        "click UIRoot/TopUI_Dlg/m_PveBtn\nclick UIRoot/PVEHome_Panel/Maps/m_Grid/989899/m_EnterBtn\nwait 60\n";
    private const string PlainsOne = "click UIRoot/PveLevel_Panel/m_LevelHolder/m_PrefabSmallArena(Clone)\n";
    private const string HardMode = "click UIRoot/PveLevel_Panel/m_PveLevelDetailInfo/m_HardBtn\n";
    /// <summary>
    /// Picks the first team in the team dialog before confirming. Use this for a player's first
    /// start, when no team has been chosen yet.
    /// </summary>
    private const string StartWithFirstTeam = "click UIRoot/PveLevel_Panel/m_StartBtn\n" +
        "click UIRoot/TeamCardSet_Dlg/m_HomeCardTeamListItem/m_TeamBtnList/0\nclick UIRoot/TeamCardSet_Dlg/m_OkBtn\nwait 60\n";
    /// <summary>
    /// Skips the team click and confirms the dialog's current choice. It is used for later starts,
    /// after StartWithFirstTeam has already chosen a team.
    /// </summary>
    private const string StartWithLastTeam = "click UIRoot/PveLevel_Panel/m_StartBtn\nclick UIRoot/TeamCardSet_Dlg/m_OkBtn\nwait 60\n";
    /// <summary>
    /// Pauses the battle, quits and confirms, then shows the match-end dialog before closing it.
    /// The show is there so that the tests can read the dialog's "+0 XP".
    /// </summary>
    private const string Quit = "click UIRoot/GameUI(Clone)/m_PauseBtn\nclick UIRoot/GamePause_Dlg/m_QuitBtn\n" +
        "click UIRoot/Popup_Dlg/m_OkBtn\nwait 60\nshow\nclick UIRoot/MatchEnd_Dlg/m_OkButton\nwait 30\n";

    private readonly ServerProcess m_Server;

    public BattleTests(ServerProcess server)
    {
        m_Server = server;
    }

    [Fact]
    public void ANewCharacterPlaysTheTutorialBattleAndComesHome()
    {
        // ToHome takes a new character from creation to the home panel, and no prefs are passed
        // because no stored player is needed.
        string output = m_Server.Play(GameRun.ToHome("Tutee") + "show");
        Assert.Contains("Scene Menu_Battle", output);
        Assert.Contains("win team: 0", output);
        // The fallen play out their death though their models have no animations here.
        Assert.DoesNotContain("NullReferenceException", output);
        Assert.Contains("Bring In: Home_Panel", output);
        Assert.Contains("UIRoot/TopUI_Dlg/m_Username: label \"Tutee\"", output);
    }

    [Fact]
    public void AStageWonOnTheLevelMapOpensTheNextAndCanBeSwept()
    {
        // Gold 2 is the only figure set here, and the later sweep buys its missing ticket with it.
        string prefs = m_Server.NewPlayer("Wendy", "gold=2");
        // The run wins on auto and reopens the stage, then tries the star chest. After that it
        // tries a sweep, which first fails for want of a ticket, buys one through the popups and
        // sweeps again.
        string output = m_Server.Play(GameRun.LogBackIn + ToLevelMap + PlainsOne + StartWithFirstTeam +
            "click UIRoot/GameUI(Clone)/m_AutoBtn/m_Btn\nwait 2000\nshow\nclick UIRoot/MatchEnd_Dlg/m_OkButton\nwait 30\n" +
            PlainsOne + "show\nclick UIRoot/PveLevel_Panel/GiftBox/m_GiftBoxBtn\nshow\n" +
            "click UIRoot/PveLevel_Panel/m_PveLevelDetailInfo/m_PurgeBtn\nclick UIRoot/Purge_Dlg/m_PurgeSD01\nshow\n" +
            "click UIRoot/Popup_Dlg/m_OkBtn\nclick UIRoot/BuyPurgeTicket_Dlg/m_OkButton\nclick UIRoot/Purge_Dlg/m_PurgeSD01\nshow", prefs);
        // 10101 is the normal stage of Plains 1. The hard stage of the same tile starts as 20101
        // in the tests below.
        Assert.Contains("On_CreateMissionGameOK, mapID : 10101", output);
        Assert.Contains("win team: 0", output);
        Assert.Contains("UIRoot/MatchEnd_Dlg/m_GainExpText: label \"+50 XP\"", output);
        // The expected text stops before the closing quote, so more reward lines may follow. The
        // \\n is a backslash and an n, as the log writes the line break.
        Assert.Contains("UIRoot/MatchEnd_Dlg/m_Reward: label \"99999 x 100\\n40001 x 1", output);
        Assert.Contains("Scene Menu_PVELevel", output);
        Assert.Contains("/m_PrefabSmallArena(Clone)/m_MapName: label \"Plains 2\"", output);
        // One attack is spent by the win. The sweep spends another, bringing the count to 97/99.
        Assert.Contains("m_AttackNumLab: label \"Attacks left: 98/99\"", output);
        // One of the area's nine stars: its first chest (three stars, 10 gold) can't be taken yet.
        Assert.Contains("GiftBox/m_StartNumber: label \"[00ff00]1[-]/9\"", output);
        // One star is below the chest's three, so the chest's OK button stays disabled.
        Assert.Contains("UIRoot/GetGIft_Dlg/m_OK: button disabled", output);
        Assert.Contains("UIRoot/Popup_Dlg/m_ContentText: label \"Item error no purge ticket\"", output);
        Assert.Contains("On_SweepMapResult 10101:0:", output);
        Assert.Contains("Bring In: SweepReward_Dlg", output);
        Assert.Contains("m_AttackNumLab: label \"Attacks left: 97/99\"", output);
    }

    [Fact]
    public void AWinThatRaisesTheLevelOffersItsSoulForGoldAndGoesBackToTheMap()
    {
        // exp=60 plus the win's XP crosses a level. If the win gives the same +50 XP as above, 60
        // + 50 = 110 leaves the 10 over that the update reports.
        string prefs = m_Server.NewPlayer("Solveig", "exp=60&gold=3");
        string output = m_Server.Play(GameRun.LogBackIn + ToLevelMap + PlainsOne + StartWithFirstTeam +
            "click UIRoot/GameUI(Clone)/m_AutoBtn/m_Btn\nwait 2000\nclick UIRoot/MatchEnd_Dlg/m_OkButton\nwait 30\n" +
            "click UIRoot/LevelUp_Dlg/m_OKButton\nshow\nclick UIRoot/SellSoul_Dlg/m_OkBtn\nwait 60", prefs);
        Assert.Contains("On_UpdateExp exp:10 nextexp:200", output);
        Assert.Contains("Bring In: LevelUp_Dlg", output);
        Assert.Contains("UIRoot/SellSoul_Dlg/m_ShowText: label \"Sell soul 10\"", output);
        // The second figure is gold: 3 + 10 from selling the soul = 13.
        Assert.Contains("On_UpdateMoneyInfo 1600 13", output);
        // The level-map scene must appear after the popup that follows the sale. If that popup
        // never appears, IndexOf gives −1 and Substring throws, so the test fails in that case
        // too.
        Assert.Contains("Scene Menu_PVELevel", output.Substring(output.IndexOf("Bring In: PopupS_Dlg")));
    }

    [Fact]
    public void AQuitBattleSpendsItsEnergyAndGoldBuysMoreToStartAgain()
    {
        string prefs = m_Server.NewPlayer("Quincy", "energy=7&gold=10");
        string output = m_Server.Play(GameRun.LogBackIn + ToLevelMap + PlainsOne + StartWithFirstTeam + Quit +
            PlainsOne + StartWithLastTeam + "show\nclick UIRoot/Popup_Dlg/m_OkBtn\nwait 60", prefs);
        // 7 − 2 = 5 energy spent on starting the stage. The quit does not return it, so the second
        // start with 2 left fails.
        Assert.Contains("On_UpdateUserEnergy 2 52", output);
        Assert.Contains("On_LeaveGameResult, reason:eSuccess", output);
        Assert.Contains("UIRoot/MatchEnd_Dlg/m_GainExpText: label \"+0 XP\"", output);
        Assert.Contains("On_JoinRoomFailed, reason:eGS_LessEnergy", output);
        Assert.Contains("UIRoot/Popup_Dlg/m_ContentText: label \"Buy hope num tips 10 2\"", output);
        Assert.Contains("On_BuyHopeResult eSuccess", output);
        // After the purchase the energy reads 49 of 52, and the stage is created a second time.
        Assert.Contains("On_UpdateUserEnergy 49 52", output);
        // The stage is created twice: once for the start that was quit and once after buying
        // energy.
        Assert.Equal(2, output.Split("On_CreateMissionGameOK, mapID : 10101").Length - 1);
    }

    [Fact]
    public void AHardStageTakesThreeTriesADayAndMoreCostGold()
    {
        // Level 5 with mission=10103 opens the hard mode of Plains 1 for this player.
        string prefs = m_Server.NewPlayer("Harriet", "level=5&mission=10103");
        // One cycle reopens the stage in hard mode, starts with the team already chosen, and
        // quits.
        string cycle = PlainsOne + HardMode + StartWithLastTeam + Quit;
        // The first hard start and two cycles make three hard starts. The fourth start is then
        // refused, and its offer to buy more is accepted with too little gold.
        string output = m_Server.Play(GameRun.LogBackIn + ToLevelMap + PlainsOne + HardMode + StartWithFirstTeam + Quit + cycle + cycle +
            PlainsOne + HardMode + StartWithLastTeam + "show\nclick UIRoot/Popup_Dlg/m_OkBtn\nshow", prefs);
        // The hard mode is the one checked, as the map opens on it and as it is clicked.
        Assert.Contains("UIRoot/PveLevel_Panel/m_PveLevelDetailInfo/m_HardBtn: button, checkbox on", output);
        Assert.DoesNotContain("UIRoot/PveLevel_Panel/m_PveLevelDetailInfo/m_NormalBtn: button, checkbox on", output);
        // Exactly three hard starts succeed, 20101 being the hard stage of Plains 1.
        Assert.Equal(3, output.Split("On_CreateMissionGameOK, mapID : 20101").Length - 1);
        Assert.Contains("On_JoinRoomFailed, reason:eGS_HaveReachPveMapMaxCount", output);
        Assert.Contains("m_AttackNumLab: label \"Attacks left: 0/3\"", output);
        Assert.Contains("UIRoot/Popup_Dlg/m_ContentText: label \"Buy hard mode tips 10 1\"", output);
        // This player was given no gold figure, so the hard-mode purchase is refused.
        Assert.Contains("UIRoot/Popup_Dlg/m_ContentText: label \"Not enough gold.\"", output);
    }

    [Fact]
    public void AHardStageWonOpensItsNightmareStage()
    {
        string prefs = m_Server.NewPlayer("Nadia", "level=10&mission=10103");
        string output = m_Server.Play(GameRun.LogBackIn + ToLevelMap + PlainsOne + HardMode + StartWithFirstTeam +
            "click UIRoot/GameUI(Clone)/m_AutoBtn/m_Btn\nwait 2000\nclick UIRoot/MatchEnd_Dlg/m_OkButton\nwait 30\n" +
            PlainsOne + "click UIRoot/PveLevel_Panel/m_PveLevelDetailInfo/m_LimitBtn\nshow", prefs);
        Assert.Contains("win team: 0", output);
        Assert.Contains("m_PveLevelDetailInfo/m_MapName: label \"Plains 1 (Nightmare)\"", output);
        // Its drops stand in the item table: EXP cards, and Mage shards at 30%.
        Assert.Contains("m_PveLevelDetailInfo/m_bagItemList/1/m_NumLabel: label \"x30\"", output);
        Assert.DoesNotContain("item ID not in the item table", output);
    }
}
