using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The world boss of the day (Raid.RaidBoss: the Goblin Chief, 50,000 health, shared by every
/// player of the server) and the day's elite boss of a player's level map.
/// </summary>
public class BossTests : IClassFixture<ServerProcess>
{
    private const string Boss = "UIRoot/HomeBossInfo_Panel/";

    private readonly ServerProcess m_Server;

    public BossTests(ServerProcess server)
    {
        m_Server = server;
    }

    [Fact]
    public void AnAttackTakesTheDaysTryAndItsDamageCountsAnotherIsBoughtWithGold()
    {
        string prefs = m_Server.NewPlayer("Raider", "level=20&gold=30");
        string output = m_Server.Play(GameRun.LogBackIn + "click UIRoot/TopUI_Dlg/m_PvpBtn\nclick UIRoot/PVPStart_Panel/m_BossBtn\nwait\nshow\n" +
            "click " + Boss + "m_EngageBtn1\nclick UIRoot/TeamCardSet_Dlg/m_HomeCardTeamListItem/m_TeamBtnList/0\nclick UIRoot/TeamCardSet_Dlg/m_OkBtn\n" +
            "wait 60\nclick UIRoot/GameUI(Clone)/m_AutoBtn/m_Btn\nwait 3600\nshow\nclick UIRoot/BossEnd_Dlg/m_OkButton\nwait 60\nshow\n" +
            "click " + Boss + "m_TopBtn\nshow\nclick " + Boss + "m_GuildRankBtn\n" +
            "click " + Boss + "m_EngageBtn1\nshow\nclick UIRoot/Popup_Dlg/m_OkBtn\nclick UIRoot/PopupS_Dlg/m_OkBtn\n" +
            "click " + Boss + "m_EngageBtn2\nclick UIRoot/TeamCardSet_Dlg/m_HomeCardTeamListItem/m_TeamBtnList/0\nclick UIRoot/TeamCardSet_Dlg/m_OkBtn\nshow\n" +
            "click UIRoot/Popup_Dlg/m_OkBtn\nclick " + Boss + "BossShop\nshow", prefs);
        Assert.Contains(Boss + "m_BossName: label \"Goblin Chief\"", output);
        Assert.Contains(Boss + "m_RemainHp: label \"[ffcc33]", output);
        Assert.Contains("On_UpdateBossLeftNum 0", output);
        // The damage the boss end shows is what the leaderboards count for the player.
        string damage = Regex.Match(output, "UIRoot/BossEnd_Dlg/m_PointText: label \"(\\d+)\"").Groups[1].Value;
        Assert.NotEqual("", damage);
        Assert.Contains(Boss + "m_LeaderboardItems/3/m_ScoreLabel: label \"" + damage + "\"", output);
        Assert.Contains("UIRoot/BossRank_Dlg/m_Items/0/m_RankName: label \"Raider\"", output);
        Assert.Contains("On_RequestBossGuildLeaderboardOK0", output);
        // The try bought for 20 gold; the double attack's 50 gold then can't be paid.
        Assert.Contains("UIRoot/Popup_Dlg/m_ContentText: label \"Buy boss num tips 20 1\"", output);
        Assert.Contains("On_UpdateMoneyInfo 500 10", output);
        Assert.Contains("On_KillBossResultNot enough gold.", output);
        Assert.Contains("UIRoot/Popup_Dlg/m_ContentText: label \"Not enough gold.\"", output);
        // The boss shop shows the stones the attack won.
        string stones = Regex.Match(output, "UIRoot/BossEnd_Dlg/m_BagShowItemList/0/m_NumLabel: label \"x(\\d+)\"").Groups[1].Value;
        Assert.NotEqual("", stones);
        Assert.Contains("UIRoot/ShopHome_Dlg/m_MyMoney: label \"" + stones + "\"", output);
    }

    [Fact]
    public void TheDropChosenForTheBossIsTheOneItsPanelShows()
    {
        string reward = "UIRoot/SelectBossReward_Dlg/m_HolderList+m_BtnList/";
        string output = m_Server.Play(GameRun.LogBackIn + "click UIRoot/TopUI_Dlg/m_PvpBtn\nclick UIRoot/PVPStart_Panel/m_BossBtn\nwait\n" +
            "click " + Boss + "m_ChangeBtn\nshow\nclick " + reward + "2\nclick UIRoot/SelectBossReward_Dlg/m_OkBtn\nwait",
            m_Server.NewPlayer("Chooser", "level=20"));
        Assert.Contains(reward + "0: checkbox on", output);
        // Once the server has the choice the dialog closes and the panel shows the third drop (item 50001, its icon asked for).
        Assert.Contains("load texture failed! :icon_evostone", output.Substring(output.IndexOf("Removing UI : SelectBossReward_Dlg")));
    }

    [Fact]
    public void TheDaysEliteBossCallsItselfOnTheLevelMapWithItsRanking()
    {
        string prefs = m_Server.NewPlayer("Elitist", "level=14");
        string output = m_Server.Play(GameRun.LogBackIn + "click UIRoot/TopUI_Dlg/m_PveBtn\nclick UIRoot/PVEHome_Panel/Maps/m_Grid/989899/m_EnterBtn\nwait 60\n" +
            "click UIRoot/PveLevel_Panel/EliteBoss/m_EliteBtn\nshow\nclick UIRoot/EliteBoss_Dlg/m_Grid/Item001/m_LeaderBoardButton\nshow", prefs);
        Assert.Contains("UIRoot/EliteBoss_Dlg/m_Grid/Item001/m_OwnerText: label \"Boss owner Elitist\"", output);
        Assert.Contains("UIRoot/EliteBoss_Dlg/m_Grid/Item001/m_RemainHp: label \"[ffcc33]30,000[-]/30,000\"", output);
        Assert.Contains("UIRoot/EliteBoss_Dlg/m_Grid/Item001/m_AttackNumText: label \"Boss engage attack num 1 1\"", output);
        Assert.Contains("On_RequestBossLeaderboardOK", output);
        Assert.Contains("UIRoot/EliteBossRank_Dlg/m_Close: button", output);
    }
}
