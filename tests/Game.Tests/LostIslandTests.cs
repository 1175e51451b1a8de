/*
 * Every test starts from a level-20 player made on the shared server, walks from the PvP start
 * panel to the island and wins stage 70001 with the first saved team. The revival test then builds
 * its loss on that same opening. Scripts are joined from the constants below, and each one ends in
 * a newline except Stage, whose caller appends the rest of the stage id and the newline.
 */
using Xunit;

/// <summary>
/// The lost island: its stages fought in turn on auto (the first team wins the first stage, losing
/// its mage; the swordsman alone loses the second), their rewards, cards dead on the island revived
/// for gold, and the island reset.
/// </summary>
public class LostIslandTests : IClassFixture<ServerProcess>
{
    private const string ToIsland = "click UIRoot/TopUI_Dlg/m_PvpBtn\nclick UIRoot/PVPStart_Panel/m_LostIsland\nwait 60\n";
    /// <summary>
    /// The holder path stops at "00" so the caller finishes the id: Stage + "70001" clicks
    /// m_LevelHolder/0070001, the path the sprite checks read.
    /// </summary>
    private const string Stage = "click UIRoot/LostIsLand_Panel/m_LevelHolder/00";
    /// <summary>
    /// Waits for the battle to load, turns on auto, then waits long enough for the fight to end.
    /// </summary>
    private const string Auto = "wait 60\nclick UIRoot/GameUI(Clone)/m_AutoBtn/m_Btn\nwait 2000\n";
    private const string FirstStageWithFirstTeam = Stage + "70001\nshow\nclick UIRoot/LostIsLand_Panel/m_StartBtn\n" +
        "click UIRoot/TeamCardSet_Dlg/m_HomeCardTeamListItem/m_TeamBtnList/0\nclick UIRoot/TeamCardSet_Dlg/m_OkBtn\n" + Auto +
        "click UIRoot/SettlementData_Dlg/m_CloseBtn\nwait 60\nshow\n";
    /// <summary>
    /// Clicking the won stage again brings up its reward, which this closes.
    /// </summary>
    private const string TakeReward = Stage + "70001\nshow\nclick UIRoot/RewardShow_Dlg/m_CloseBtn\n";
    private const string Popup = "UIRoot/PopupS_Dlg/m_ContentText: label ";

    private readonly ServerProcess m_Server;

    public LostIslandTests(ServerProcess server)
    {
        m_Server = server;
    }

    [Fact]
    public void AStageWonLeavesItsRewardAndTheNextStageOpens()
    {
        string prefs = m_Server.NewPlayer("Isolde", "level=20");
        // After the reward, the small and big back buttons leave the island, which the quit result
        // and the PvP panel confirm.
        string output = m_Server.Play(GameRun.LogBackIn + ToIsland + FirstStageWithFirstTeam + TakeReward + Stage + "70002\n" +
            "click UIRoot/LostIsLand_Panel/m_SmallBack\nwait 30\nclick UIRoot/LostIsLand_Panel/m_BigBackBtn\nwait 60", prefs);
        Assert.Contains("Bring In: LostIsLand_Panel", output);
        Assert.Contains("m_LostIsLandInfo/m_CardList/1/m_Holder/Card(Clone)/m_NameLab: label \"Goblin\"", output);
        Assert.Contains("m_LostIsLandInfo/m_CardList/1/m_Holder/Card(Clone)/m_LevelLab: label \"Card item level 5\"", output);
        // Team 0 is the player's side here, so the first stage was won.
        Assert.Contains("win team: 0", output);
        Assert.Contains("On_UpdateLostIslandLevel,curLevel:70002,islandReward:70001", output);
        Assert.Contains("m_LevelHolder/0070001/m_Icon: sprite \"baoxiang\"", output);
        Assert.Contains("UIRoot/RewardShow_Dlg/m_Grid/m_PrefabItem(Clone)/m_NumLabel: label \"x10\"", output);
        Assert.Contains("On_updateHonor", output);
        Assert.Contains("m_LevelHolder/0070002/m_Icon: sprite \"yangtou\"", output);
        Assert.Contains("On_CreateIslandGameResult:3", output);
        Assert.Contains("On_QuitIslandGameResult", output);
        // LastIndexOf picks the PvP panel shown after leaving, not the one passed on the way in.
        Assert.True(output.LastIndexOf("Bring In: PVPStart_Panel") > output.IndexOf("On_QuitIslandGameResult"));
    }

    [Fact]
    public void ACardFallenOnTheIslandIsRevivedForGoldAndAResetRevivesAllOnceADay()
    {
        // Gold 40 pays for exactly two 20-gold actions: the revive leaves 20 and the reset leaves
        // 0, as the money updates show.
        string prefs = m_Server.NewPlayer("Ingmar", "level=20&gold=40");
        // The saved island team left without the fallen mage is the swordsman alone, who loses.
        string lost = m_Server.Play(GameRun.LogBackIn + ToIsland + FirstStageWithFirstTeam + TakeReward + Stage + "70002\n" +
            "click UIRoot/LostIsLand_Panel/m_StartBtn\nclick UIRoot/TeamCardSet_Dlg/m_OkBtn\n" + Auto +
            "click UIRoot/MatchEnd_Dlg/m_OkButton\nwait 60", prefs);
        Assert.Contains("win team: 1", lost);
        Assert.Contains("On_NotifyItemUpdate 1001010", lost);

        // Clicks card R98_E100_L99_I00 in the team selection and confirms the 20-gold revive. It
        // then leaves the team setup, resets the island and confirms, and tries a second reset in
        // the same run.
        string output = m_Server.Play(GameRun.LogBackIn + ToIsland + Stage + "70002\nclick UIRoot/LostIsLand_Panel/m_StartBtn\n" +
            "click UIRoot/TeamCardSet_Dlg/m_TeamCardSelect_TeamItem/m_CardSelectPanel/m_Grid/R98_E100_L99_I00\nshow\n" +
            "click UIRoot/Popup_Dlg/m_OkBtn\nshow\nclick UIRoot/PopupS_Dlg/m_OkBtn\nclick UIRoot/TeamCardSet_Dlg/m_BackBtn\n" +
            "click UIRoot/LostIsLand_Panel/m_SmallBack\nwait 30\nclick UIRoot/LostIsLand_Panel/m_Reset\nshow\n" +
            "click UIRoot/Popup_Dlg/m_OkBtn\nshow\nclick UIRoot/PopupS_Dlg/m_OkBtn\n" +
            "click UIRoot/LostIsLand_Panel/m_Reset\nclick UIRoot/Popup_Dlg/m_OkBtn\nshow", prefs);
        Assert.Contains("UIRoot/Popup_Dlg/m_ContentText: label \"Can use dead lost island 20\"", output);
        Assert.Contains("On_ReviveIslandCardResultDone. Slot:0", output);
        Assert.Contains("On_UpdateMoneyInfo 500 20", output);
        Assert.Contains("UIRoot/Popup_Dlg/m_ContentText: label \"Buy lostisland tips 20 1\"", output);
        Assert.Contains("On_NotifyItemUpdate 1002010", output);
        // The reset returns the island to its first stage with no reward waiting.
        Assert.Contains("On_UpdateLostIslandLevel,curLevel:70001,islandReward:0", output);
        Assert.Contains("On_UpdateMoneyInfo 500 0", output);
        // The second reset of the day is refused.
        Assert.Contains(Popup + "\"Cannot reset\"", output);
    }
}
