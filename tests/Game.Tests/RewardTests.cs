/*
 * Exercises the reward screens of the client against the shared test server: a daily mission
 * completed by a summon, an achievement for owned cards, the daily sign-in, level-up rewards from
 * the gift home and from the shortcut after PvE, and the online-gift timers. Most tests create a
 * player at set figures through PlayAs and then run one command script after a fresh login. The
 * assertions search the printed output, often only the part after the last server acknowledgement,
 * so that they check the state after a claim.
 */
using Xunit;

/// <summary>Missions, achievements and rewards: daily missions, achievements, sign-in, level-up and online gifts.</summary>
public class RewardTests : IClassFixture<ServerProcess>
{
    private const string Gifts = "click UIRoot/Home_Panel/m_GiftBtn\n";
    private const string Coin = "UIRoot/TopUI_Dlg/m_Coin: label ";

    private readonly ServerProcess m_Server;

    public RewardTests(ServerProcess server)
    {
        m_Server = server;
    }

    /// <summary>A new player, brought to the figures (e.g. "level=8") through test_player.php, then logged in again for the commands.</summary>
    private string PlayAs(string nickname, string figures, string commands)
    {
        // The figures are applied when the player is created, so the later script starts with that
        // level or coin count already in place.
        string prefs = m_Server.NewPlayer(nickname, figures);
        return m_Server.Play(GameRun.LogBackIn + commands, prefs);
    }

    [Fact]
    public void ASummonCompletesADailyMissionWhoseRewardIsClaimed()
    {
        // The player starts exactly at the mission opening level, and the single free summon from
        // the shop is enough to complete the first daily mission.
        string output = PlayAs("Mona", "level=" + GameEnum.OPEN_Mission_LEVEL, "click UIRoot/TopUI_Dlg/m_ShopBtn\n" +
            "click UIRoot/Shop_Panel/m_ShopList/0/m_FreeBtn\nwait 400\nclick UIRoot/TopUI_Dlg/m_HomeBtn\n" +
            "click UIRoot/Home_Panel/m_MissionBtn\nshow\nclick UIRoot/DayMission_Dlg/m_Grid/0/m_GetBtn\nshow");
        Assert.Contains("UIRoot/DayMission_Dlg/m_Grid/0/m_NameLabel: label \"Summon cards 1 times\"", output);
        Assert.Contains("UIRoot/DayMission_Dlg/m_Grid/0/m_ProgressLabel: label \"1/1\"", output);
        Assert.Contains("On_CommitMissionAck:eSuccess missionID:3", output);
        Assert.Contains(Coin + "\"1000\"", output);
        // Searching only after the last acknowledgement means the Get button from the dump before
        // the claim does not count.
        Assert.DoesNotContain("UIRoot/DayMission_Dlg/m_Grid/0/m_GetBtn", output.Substring(output.LastIndexOf("On_CommitMissionAck")));
    }

    [Fact]
    public void AnAchievementReachedByOwningCardsIsClaimedOnce()
    {
        const string Summon = "click UIRoot/Shop_Panel/m_ShopList/0/m_TenBtn\nwait 100\n";
        const string Row = "UIRoot/GiftHome_Dlg/m_AchievementPanel/m_Grid/2/";
        string output = PlayAs("Achim", "coin=4000", "click UIRoot/TopUI_Dlg/m_ShopBtn\n" + Summon +
            "click UIRoot/BuyShopResult_Panel/m_CloseBtn\n" + Summon + "click UIRoot/TopUI_Dlg/m_HomeBtn\n" +
            Gifts + "click UIRoot/GiftHome_Dlg/m_Tabs/2\nshow\nclick " + Row + "m_Reward/m_GetGift\nshow");
        Assert.Contains("On_SendCompleteAchievement AchievementID: 2", output);
        Assert.Contains(Row + "m_AchievementName: label \"Own 5 cards.\"", output);
        // Carriage returns are removed so that "\n" right after "button" can match, which tells an
        // enabled button apart from one printed as "button disabled".
        Assert.Contains(Row + "m_Reward/m_GetGift: button\n", output.Replace("\r", ""));
        Assert.Contains(Row + "m_AchievementName: label \"Own 5 cards.\" #808080", output);
        Assert.Contains("UIRoot/GiftHome_Dlg/m_AchievementPanel/m_ProgressLab: label \"Achievement progress 1 5\"", output);
        // A claimed row hides its Get button; the others keep theirs.
        string claimed = output.Substring(output.LastIndexOf("On_SendCompleteAchievement"));
        // Row 2 loses its button after the claim, while row 1's button stays in the dump but
        // disabled.
        Assert.DoesNotContain(Row + "m_Reward/m_GetGift", claimed);
        Assert.Contains("UIRoot/GiftHome_Dlg/m_AchievementPanel/m_Grid/1/m_Reward/m_GetGift: button disabled", claimed);
    }

    [Fact]
    public void TheDailySignInGivesTheDaysRewardOnceADay()
    {
        const string Days = "UIRoot/GiftHome_Dlg/m_DayRewardPanel/";
        // The first day is claimed through its receive dialog. The second day is opened and then
        // closed with Escape, so no claim should be made for it.
        string output = m_Server.Play(GameRun.ToHome("Signe") + Gifts + "show\nclick " + Days + "m_Grid/1/m_Btn\nshow\n" +
            "click UIRoot/DailyRewardReceive_Dlg/m_ReceiveBtn\nshow\nclick " + Days + "m_Grid/2/m_Btn\nkey Escape\nshow");
        Assert.Contains(Days + "m_Checked: label \"Checked: [ffffff]0[-]\"", output);
        Assert.Contains("UIRoot/DailyRewardReceive_Dlg/m_NumLable: label \"Coins x2000\"", output);
        Assert.Contains("On_GetDayeRewardAck eSuccessDayID1", output);
        Assert.Contains(Days + "m_Checked: label \"Checked: [ffffff]1[-]\"", output);
        // The count rises from 0 to 1, and the coins read 2500 after the 2000-coin day is
        // received.
        Assert.Contains(Coin + "\"2500\"", output);
        // The back key on the next day, not yet to be taken, closes its dialog without a claim.
        Assert.DoesNotContain("DayID2", output);
    }

    [Fact]
    public void LevelUpRewardsAreTakenForTheLevelsReached()
    {
        const string Rows = "UIRoot/GiftHome_Dlg/m_LevelUpRewardPanel/m_LevelUpRewardItemList/";
        string output = PlayAs("Levi", "level=10", Gifts + "click UIRoot/GiftHome_Dlg/m_Tabs/1\nshow\n" +
            "click " + Rows + "05/m_GetBtn\nwait 60\nshow");
        // The day tab's panel goes with its tab.
        Assert.DoesNotContain("UIRoot/GiftHome_Dlg/m_DayRewardPanel/", output);
        // At level 10 the rows for 5 and 10 are open and the row for 15 is disabled. After the
        // claim, row 05 is gone from the later dump.
        Assert.Contains(Rows + "10/m_GetBtn: button\n", output.Replace("\r", ""));
        Assert.Contains(Rows + "15/m_GetBtn: button disabled", output);
        Assert.Contains("On_GetLevelupRewardAckeSuccess", output);
        Assert.Contains(Coin + "\"5500\"", output);
        Assert.DoesNotContain(Rows + "05/", output.Substring(output.LastIndexOf("On_GetLevelupRewardAck")));
    }

    [Fact]
    public void TheShortcutAfterPveTakesTheRewardsReached()
    {
        const string Rows = "UIRoot/PveGift_Dlg/m_Grid/m_Prefab(Clone)/";
        // At level 10 the reward list opened from the PvE shortcut holds the level 5 and level 10
        // rewards. Taking the first one leaves the count at 1, with only level 10 still listed.
        string output = PlayAs("Gwen", "level=10", "click UIRoot/TopUI_Dlg/m_PveBtn\nclick UIRoot/PVEHome_Panel/Maps/m_Grid/989899/m_EnterBtn\nwait 60\n" +
            "click UIRoot/PveLevel_Panel/RewardShortcuts/m_CompleteBtn\nshow\n" +
            "click " + Rows + "m_GetBtn\nshow");
        Assert.Contains(Rows + "m_NameLab: label \"Level 5 reward\"", output);
        Assert.Contains(Rows + "m_BagShowItem/m_NumLabel: label \"x5000\"", output);
        Assert.Contains("On_GetLevelupRewardAckeSuccess", output);
        string after = output.Substring(output.LastIndexOf("On_GetLevelupRewardAck"));
        Assert.Contains("UIRoot/PveLevel_Panel/RewardShortcuts/m_Giftlabel: label \"1\"", after);
        Assert.Contains(Rows + "m_NameLab: label \"Level 10 reward\"", after);
        Assert.DoesNotContain("Level 5 reward", after);
    }

    [Fact]
    public void TheLastRewardTakenFromTheShortcutShowsItsNewCard()
    {
        const string Get = "click UIRoot/PveGift_Dlg/m_Grid/m_Prefab(Clone)/m_GetBtn\nwait 30\n";
        // Four Get clicks take every listed reward, and the new-card dialog for the last one
        // appears.
        string output = PlayAs("Gilda", "level=20", "click UIRoot/TopUI_Dlg/m_PveBtn\nclick UIRoot/PVEHome_Panel/Maps/m_Grid/989899/m_EnterBtn\nwait 60\n" +
            "click UIRoot/PveLevel_Panel/RewardShortcuts/m_CompleteBtn\n" + Get + Get + Get + Get + "wait 120\nshow\nclick UIRoot/NewCard_Dlg/m_CloseBtn\nwait 30\nshow");
        // Level 20's Knight, the last of the four rewards, is shown before the list closes.
        Assert.Contains("UIRoot/NewCard_Dlg/m_CardName: label \"[00FF00]Knight[-]\"", output);
        // Searching after the new-card dialog's removal shows that the reward list is removed only
        // after that dialog closes.
        Assert.Contains("Removing UI : PveGift_Dlg", output.Substring(output.IndexOf("Removing UI : NewCard_Dlg")));
    }

    [Fact]
    public void OnlineGiftsCountDownUntilTheirTime()
    {
        string output = m_Server.Play(GameRun.ToHome("Olli") + Gifts + "click UIRoot/GiftHome_Dlg/m_TimeGiftBtn\nshow");
        Assert.Contains("Bring In: TimeGift_Panel", output);
        // The timer labels are matched only on their minute prefix, because the seconds keep
        // changing. The first gift's button stays disabled while its time runs.
        Assert.Contains("UIRoot/TimeGift_Panel/m_ListGift/0/m_TimeLab: label \"04:", output);
        Assert.Contains("UIRoot/TimeGift_Panel/m_ListGift/2/m_TimeLab: label \"29:", output);
        Assert.Contains("UIRoot/TimeGift_Panel/m_ListGift/0/m_GetBtn: button disabled", output);
    }
}
