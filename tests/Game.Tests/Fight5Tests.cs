using Xunit;

/// <summary>
/// Five-battle: a run against the arena ladder's fighters just above the player (the server's
/// guards Lucky Bear at rank 10, then Silent Bear...), the weakest first.
/// </summary>
public class Fight5Tests : IClassFixture<ServerProcess>
{
    private const string ToFiveBattle = "click UIRoot/Home_Panel/HomeBtnShow/m_FiveBattleBtn\n";
    private const string Home = "UIRoot/FiveBattleHome_Panel/";
    private const string Info = Home + "m_FiveBattleInfoObj/";
    private const string Fight = "click " + Info + "m_AttackOneBtn\nclick UIRoot/FiveBattleCalNum_Dlg/m_AttackBtn\n" +
        "click UIRoot/TeamCardSet_Dlg/m_HomeCardTeamListItem/m_TeamBtnList/0\nclick UIRoot/TeamCardSet_Dlg/m_OkBtn\nwait 60\n" +
        "click UIRoot/GameUI(Clone)/m_AutoBtn/m_Btn\nwait 2000\nclick UIRoot/SettlementData_Dlg/m_CloseBtn\nwait 60\n" + ToFiveBattle;

    private readonly ServerProcess m_Server;

    public Fight5Tests(ServerProcess server)
    {
        m_Server = server;
    }

    [Fact]
    public void AWonRoundLeadsToTheNextOpponentWhoseHiddenCardIsShownForGold()
    {
        string prefs = m_Server.NewPlayer("Quintus", "level=20&gold=15&energy=30");
        string output = m_Server.Play(GameRun.LogBackIn + ToFiveBattle + "show\nclick " + Home + "m_FiveBattleChooseItem/m_ScoreBtns/0\nshow\n" +
            "click " + Info + "m_AttackOneBtn\nshow\nclick UIRoot/FiveBattleCalNum_Dlg/m_AttackBtn\n" +
            "click UIRoot/TeamCardSet_Dlg/m_HomeCardTeamListItem/m_TeamBtnList/0\nclick UIRoot/TeamCardSet_Dlg/m_OkBtn\nwait 60\n" +
            "click UIRoot/GameUI(Clone)/m_AutoBtn/m_Btn\nwait 2000\nclick UIRoot/SettlementData_Dlg/m_CloseBtn\nwait 60\n" +
            ToFiveBattle + "show\nclick " + Info + "m_HideBG/0\nshow\nclick UIRoot/Popup_Dlg/m_OkBtn\nshow\n" +
            "click " + Home + "m_AddNumBtn\nclick UIRoot/FiveBattleAttackRecover_Dlg/m_OnCeBtn\nshow\n" +
            "click " + Home + "m_AddNumBtn\nclick UIRoot/FiveBattleAttackRecover_Dlg/m_OnCeBtn\nshow", prefs);
        Assert.Contains(Home + "m_FiveBattleChooseItem/m_ScoreLabs/0: label \"100\"", output);
        Assert.Contains(Info + "m_OpponentNameLevel: label \"Five battle player name and level Lucky Bear 1\"", output);
        Assert.Contains("UIRoot/FiveBattleCalNum_Dlg/m_LostRightNum: label \"Five battle cal num lost right 50\"", output);
        Assert.Contains("On_Fight5_FightCount_Notify,CanFightCount:4", output);
        Assert.Contains("win team: 0", output);
        Assert.Contains("On_Fight5_FightWin,Round:2,BeforeScore:100,NowScore:100", output);
        // Round 2: Silent Bear's one card hidden until shown for 10 gold.
        Assert.Contains(Info + "m_OpponentNameLevel: label \"Five battle player name and level Silent Bear 3\"", output);
        Assert.Contains(Info + "m_HideBG/0: button", output);
        Assert.Contains("UIRoot/Popup_Dlg/m_ContentText: label \"Cost money opencard 10\"", output);
        Assert.Contains("On_Fight5_OpenCard_request_succeed:0", output);
        Assert.Contains("On_UpdateMoneyInfo 500 5", output);
        // A ticket back for 20 energy; none while the tickets are full.
        Assert.Contains("On_Fight5_UseHopeExchangeAttackCount_request_succeed,CanFightCount:5", output);
        Assert.Contains("On_UpdateUserEnergy 10 ", output);
        Assert.Contains("UIRoot/PopupS_Dlg/m_ContentText: label \"Number of attack enought\"", output);

        // Three more wins bring the last round, where the run is given up (once cancelled): its opponent goes and a base score is chosen again.
        m_Server.Play(GameRun.LogBackIn + ToFiveBattle + Fight + Fight, prefs);
        output = m_Server.Play(GameRun.LogBackIn + ToFiveBattle + Fight + "click " + Info + "m_ClearFiveBattleBtn\nclick UIRoot/Popup_Dlg/m_CancelBtn\n" +
            "click " + Info + "m_ClearFiveBattleBtn\nclick UIRoot/Popup_Dlg/m_OkBtn\nclick UIRoot/ClearFiveBattle_Dlg/m_ClearBtn\nshow\n" +
            "click " + Home + "m_FiveBattleChooseItem/m_ScoreBtns/0\nshow", prefs);
        Assert.Contains("On_Fight5_FightWin,Round:5", output);
        Assert.Equal(output.IndexOf("Bring In: ClearFiveBattle_Dlg"), output.LastIndexOf("Bring In: ClearFiveBattle_Dlg"));
        int cleared = output.IndexOf("On_Fight5_ClearFight_request_succeed:Type:0");
        int newRun = output.IndexOf("On_Fight5_SelectBaseScore_request_succeed");
        string givenUp = output.Substring(cleared, newRun - cleared);
        Assert.DoesNotContain(Info, givenUp);
        Assert.Contains(Home + "m_FiveBattleChooseItem/m_ScoreLabs/0: label \"100\"", givenUp);
        // The new run's first opponent has one card: the last round's others are gone.
        Assert.DoesNotContain(Info + "m_CardholderList/1/m_Holder/Card(Clone)", output.Substring(newRun));
    }
}
