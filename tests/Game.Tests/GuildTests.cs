/*
 * Plays guild features with several players on one shared server. Each player is identified by the
 * PlayerPrefs path that NewPlayer returns, which is passed to every run through Play. Small
 * builders return command text for founding, searching and donating. GuildOfTwo chains three runs
 * (the leader founds, the member applies, the leader accepts) to give tests a ready guild. Tests
 * then alternate runs between players, and each run sees what the previous player's run left on
 * the server, so the order of runs is part of each test.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The guild, played by several players on one server: each player is a PlayerPrefs file of its own,
/// and each Play a new run of the game that logs that player in. Players reach the level and money
/// the guild needs through test_player.php, the server stand-in's page for tests.
/// </summary>
public class GuildTests : IClassFixture<ServerProcess>
{
    private const string OpenGuild = "click UIRoot/TopUI_Dlg/m_GuildBtn\n";
    private const string Home = "UIRoot/GuildHome_Panel/";
    private const string Empty = "UIRoot/GuildHomeEmpty_Panel/";
    private const string Manager = "UIRoot/GuildMemberManager_Dlg/";

    private readonly ServerProcess m_Server;

    public GuildTests(ServerProcess server)
    {
        m_Server = server;
    }

    /// <summary>
    /// Each run logs the given player back in before playing the commands. Without the prefs path
    /// the run would not be playing as that player.
    /// </summary>
    private string Play(string prefs, string commands)
    {
        return m_Server.Play(GameRun.LogBackIn + commands, prefs);
    }

    /// <summary>
    /// Ends with show so the result, either a popup or the guild home, is printed for the asserts.
    /// </summary>
    private static string Found(string name)
    {
        return "type " + Empty + "m_GuildCreatePanel/m_NameField " + name + "\n" +
            "click " + Empty + "m_GuildCreatePanel/m_CreateBtn\nshow\n";
    }

    /// <summary>
    /// Case is ignored in the search: the applicant test finds "Wardens" by searching "wardens".
    /// </summary>
    private static string Search(string name)
    {
        return "type " + Empty + "m_GuildSearchPanel/m_SearchField " + name + "\n" +
            "click " + Empty + "m_GuildSearchPanel/m_SearchBtn\nshow\n";
    }

    /// <summary>A new guild of two: its leader's and its member's PlayerPrefs files.</summary>
    private string[] GuildOfTwo(string leaderName, string memberName, string guildName)
    {
        // The leader needs gold to found the guild; the member only needs the level to join.
        string leader = m_Server.NewPlayer(leaderName, "level=7&gold=300");
        string member = m_Server.NewPlayer(memberName, "level=7");
        Play(leader, OpenGuild + Found(guildName));
        Play(member, OpenGuild + Search(guildName) +
            "click " + Empty + "m_GuildSearchPanel/m_Grid/Item000/m_Btn\nclick UIRoot/GuildDetailInfo_Dlg/m_JoinBtn\n");
        // Accepting has to come after the member's run has sent the application, and Item000 is
        // that one applicant.
        Play(leader, OpenGuild + "click " + Home + "m_ApplyBtn\nclick UIRoot/GuildApplicant_Panel/m_Grid/Item000/m_PassBtn\n");
        return new string[] { leader, member };
    }

    /// <summary>
    /// Builds the command text for one gold donation. It ends by closing the donate dialog, so the
    /// next commands find the guild home's buttons.
    /// </summary>
    private static string DonateGold(int gold)
    {
        return "click " + Home + "m_DonateBtn\nclick UIRoot/GuildDonate_Dlg/m_GoldDonateBtn\n" +
            "type UIRoot/GuildGoldExchange_Dlg/m_InputField " + gold + "\nwait 5\n" +
            "click UIRoot/GuildGoldExchange_Dlg/m_OkBtn\nclick UIRoot/GuildDonate_Dlg/m_CloseBtn\n";
    }

    [Fact]
    public void FoundingAGuildNeedsTheLevelGoldAndAFreeName()
    {
        string output = Play(m_Server.NewPlayer("Founder", "level=7&gold=300"), OpenGuild + Found("Lions"));
        Assert.Contains("Bring In: GuildHome_Panel", output);
        Assert.Contains(Home + "m_NameText: label \"Lions\"", output);
        Assert.Contains(Home + "m_MemberNumText: label \"1/20\"", output);
        // Founding took 100 of the 300 gold.
        Assert.Contains("UIRoot/TopUI_Dlg/m_Gold: label \"200\"", output);
        Assert.Contains(Home + "m_DismissBtn: button", output);

        string other = m_Server.NewPlayer("Follower", "level=6&gold=50");
        // At level 6 the guild button shows only the lock tip, which names level 7.
        Assert.Contains("UIRoot/PopupS_Dlg/m_ContentText: label \"Tips guild is lock 7\"", Play(other, OpenGuild + "show"));
        m_Server.SetFigures("Follower", "level=7");
        // Lowercase "lions" collides with the existing "Lions". Tigers cannot be paid for from 50
        // gold when founding cost the first player 100. So neither attempt reaches a guild home.
        output = Play(other, OpenGuild + Found("lions") + Found("Tigers"));
        Assert.Contains("label \"Name exists\"", output);
        Assert.Contains("UIRoot/Popup_Dlg/m_ContentText", output);
        Assert.DoesNotContain("Bring In: GuildHome_Panel", output);
    }

    [Fact]
    public void AnApplicantFindsTheGuildIsLetInAndSeesItsHome()
    {
        string leader = m_Server.NewPlayer("Warden", "level=7&gold=300");
        string applicant = m_Server.NewPlayer("Hopeful", "level=8");
        Play(leader, OpenGuild + Found("Wardens"));

        // Tab 2 is picked before searching. The first search finds nothing, and the second finds
        // the guild even though its name is typed in lowercase.
        string output = Play(applicant, OpenGuild + "click " + Empty + "m_Tabs/2\n" + Search("Nobody") + Search("wardens") +
            "click " + Empty + "m_GuildSearchPanel/m_Grid/Item000/m_Btn\nclick UIRoot/GuildDetailInfo_Dlg/m_JoinBtn\nshow");
        Assert.Contains(Empty + "m_GuildJoinPanel/m_Grid/", output);
        // The search tab is the one chosen.
        Assert.Contains(Empty + "m_Tabs/0: checkbox off", output);
        Assert.Contains(Empty + "m_Tabs/2: checkbox on", output);
        Assert.Contains("label \"Not this guild\"", output);
        Assert.Contains(Empty + "m_GuildSearchPanel/m_Grid/Item000/m_NameLab: label \"Wardens\"", output);
        Assert.Contains("label \"Guild application success\"", output);

        // The leader's run sees the application that the applicant's earlier run made.
        output = Play(leader, OpenGuild + "click " + Home + "m_ApplyBtn\nshow\n" +
            "click UIRoot/GuildApplicant_Panel/m_Grid/Item000/m_PassBtn\nshow");
        Assert.Contains("UIRoot/GuildApplicant_Panel/m_Grid/Item000/m_NameLab: label \"Hopeful\"", output);
        Assert.Contains("On_GuildJoinPassSucceed", output);

        output = Play(applicant, OpenGuild + "show");
        Assert.Contains(Home + "m_NameText: label \"Wardens\"", output);
        Assert.Contains(Home + "m_MemberNumText: label \"2/20\"", output);
        Assert.Contains(Home + "m_ExitBtn: button", output);
    }

    [Fact]
    public void DonationsRaiseTheGuildALevelAndTheHistoryTellsIt()
    {
        string leader = m_Server.NewPlayer("Giver", "level=7&gold=300&coin=50000");
        Play(leader, OpenGuild + Found("Givers"));
        // The first level-up is tried before any donation and is refused. Donating 200 gold then
        // gives 2000 dedication and 1000 liveness (10 and 5 per gold), which fills the 1000 that
        // level 1 needs. The second level-up spends it, leaving 0 of the next level's 3000.
        string output = Play(leader, OpenGuild + "click " + Home + "m_LevelUpBtn\nshow\nclick UIRoot/PopupS_Dlg/m_OkBtn\n" +
            "click " + Home + "m_DonateBtn\nclick UIRoot/GuildDonate_Dlg/m_GoldDonateBtn\n" +
            "type UIRoot/GuildGoldExchange_Dlg/m_InputField 200\nwait 5\nclick UIRoot/GuildGoldExchange_Dlg/m_OkBtn\nshow\n" +
            "click UIRoot/GuildDonate_Dlg/m_CloseBtn\nclick " + Home + "m_LevelUpBtn\nclick UIRoot/PopupS_Dlg/m_OkBtn\n" +
            "click " + Home + "m_IntroModifyBtn\ntype UIRoot/GuildIntro_Dlg/m_IntroField Give and grow\n" +
            "click UIRoot/GuildIntro_Dlg/m_OkBtn\nshow\n" +
            "click " + Home + "m_HistoryBtn\nshow");
        Assert.Contains("label \"Not enought liveness\"", output);
        Assert.Contains("UIRoot/GuildDonate_Dlg/m_MyDedicate: label \"2000\"", output);
        Assert.Contains(Home + "m_LivenessText: label \"[0E4300]1000[-]/1000\"", output);
        Assert.Contains(Home + "m_LevelText: label \"2\"", output);
        Assert.Contains(Home + "m_LivenessText: label \"0/3000\"", output);
        Assert.Contains(Home + "m_IntroText: label \"Give and grow\"", output);
        // History lists the newest entry first, so the level-up sits above the donation that came
        // before it.
        Assert.Contains("m_Grid/Item000/m_TextLab: label \"Giver raised the guild to level 2.\"", output);
        Assert.Contains("m_Grid/Item001/m_TextLab: label \"Giver donated 200 gold: 2000 dedication, 1000 guild liveness.\"", output);
    }

    [Fact]
    public void MembersGiveEnergyAndTheLeaderPromotesHandsOverAndLeaves()
    {
        string[] guild = GuildOfTwo("Elder", "Younger", "Elders");
        string row = "UIRoot/GuildMember_Panel/m_Grid/Item001/";
        // As leader, Elder gives energy to Younger, makes them a Demon, then hands over the
        // leadership. Afterwards Younger is in the top row and Elder, in row 1, is a Ghost.
        string output = Play(guild[0], OpenGuild + "click " + Home + "m_MemberBtn\n" +
            "click " + row + "m_Btn\nshow\nclick " + Manager + "m_Gift\nclick UIRoot/PopupS_Dlg/m_OkBtn\n" +
            "click " + Manager + "m_UpgradeBtn\nclick UIRoot/Popup_Dlg/m_OkBtn\nshow\n" +
            "click " + row + "m_Btn\nclick " + Manager + "m_HandoverBtn\nclick UIRoot/Popup_Dlg/m_OkBtn\nshow");
        Assert.Contains(Manager + "m_GiftLabel: label \"Give\"", output);
        Assert.Contains("On_GiveEnergyResult result:Done.", output);
        Assert.Contains(row + "m_JobLab: label \"Demon\"", output);
        Assert.Contains("UIRoot/GuildMember_Panel/m_Grid/Item000/m_NameLab: label \"Younger\"", output);
        Assert.Contains(row + "m_JobLab: label \"Ghost\"", output);

        // Energy to all goes to the members who are not friends too.
        output = Play(guild[1], OpenGuild + "click " + Home + "m_MemberBtn\n" +
            "click " + row + "m_Btn\nshow\nclick " + Manager + "m_Gift\n" +
            "click UIRoot/PopupS_Dlg/m_OkBtn\nclick " + Manager + "m_CancelBtn\nclick UIRoot/GuildMember_Panel/m_SendAllBtn\nshow\n" +
            "click UIRoot/PopupS_Dlg/m_OkBtn\nclick UIRoot/GuildMember_Panel/m_BackBtn\nclick " + Home + "m_HistoryBtn\nshow");
        // For Younger, row 1 is now Elder, whose gift is waiting to be received.
        Assert.Contains(Manager + "m_NameText: label \"Elder\"", output);
        Assert.Contains(Manager + "m_GiftLabel: label \"Receive\"", output);
        Assert.Contains("On_GetEnergyResult account:", output);
        Assert.Contains("UIRoot/PopupS_Dlg/m_ContentText: label \"Done.\"", output);
        // Once energy has been sent to everyone, the send-all button stays disabled.
        Assert.Contains("UIRoot/GuildMember_Panel/m_SendAllBtn: button disabled", output);
        Assert.Contains("label \"Elder handed the leadership to Younger.\"", output);
        Assert.Contains("label \"Elder made Younger a Demon.\"", output);

        output = Play(guild[0], OpenGuild + "click " + Home + "m_MemberBtn\nshow\nclick UIRoot/GuildMember_Panel/m_GetAllBtn\nshow\n" +
            "click UIRoot/PopupS_Dlg/m_OkBtn\nclick UIRoot/GuildMember_Panel/m_BackBtn\n" +
            "click " + Home + "m_ExitBtn\nclick UIRoot/Popup_Dlg/m_OkBtn\nwait\nshow");
        // Every printed m_Energy label is captured. The first is Elder's energy before collecting
        // and the last is after, and they must differ by the 5 collected.
        MatchCollection energy = Regex.Matches(output, "m_Energy: label \"(\\d+)/");
        Assert.Equal(int.Parse(energy[0].Groups[1].Value) + 5, int.Parse(energy[energy.Count - 1].Groups[1].Value));
        // Only the text after the use-info update is searched, so the disabled Get All is its
        // state after collecting.
        Assert.Contains("UIRoot/GuildMember_Panel/m_GetAllBtn: button disabled", output.Substring(output.IndexOf("On_udpatePlayerUseInfo")));
        Assert.Contains("Bring In: GuildHomeEmpty_Panel", output);
    }

    [Fact]
    public void TheLeaderDismissesAMemberThenDissolvesTheGuild()
    {
        string[] guild = GuildOfTwo("Chief", "Drifter", "Chiefs");
        // One run as leader: it views both leaderboard tabs, opens a private chat with Drifter but
        // types another name, fires Drifter, then dissolves the guild.
        string output = Play(guild[0], OpenGuild + "click " + Home + "m_LeaderBoardBtn\nshow\n" +
            "click UIRoot/GuildMemberLeaderBoard_Panel/m_Tabs/1\nshow\n" +
            "click UIRoot/GuildMemberLeaderBoard_Panel/m_BackBtn\nclick " + Home + "m_MemberBtn\n" +
            "click UIRoot/GuildMember_Panel/m_Grid/Item001/m_Btn\nclick " + Manager + "m_ChatBtn\n" +
            "type UIRoot/Chat_Dlg/m_Input /Nobody:hi\nclick UIRoot/Chat_Dlg/m_SubmitBtn\nshow\nclick UIRoot/PopupS_Dlg/m_OkBtn\nclick UIRoot/Chat_Dlg/m_CloseBtn\n" +
            "click " + Manager + "m_FireBtn\nclick UIRoot/Popup_Dlg/m_OkBtn\nshow\n" +
            "click UIRoot/GuildMember_Panel/m_BackBtn\nclick " + Home + "m_DismissBtn\nclick UIRoot/Popup_Dlg/m_OkBtn\nwait\nshow");
        // The character class accepts either rank row, since the test does not fix the order of
        // the two members.
        Assert.Matches("m_DedicateRankPanel/m_List/[01]/m_NameLab: label \"Drifter\"", output);
        // The power tab shows its panel in place of the contribution one.
        Assert.Contains("UIRoot/GuildMemberLeaderBoard_Panel/m_Tabs/0: checkbox off", output);
        Assert.Matches("m_PowerRankPanel/m_List/[01]/m_NameLab: label \"Drifter\"", output);
        // A private line opened for Drifter goes to the name typed over the prefix instead.
        Assert.Contains("UIRoot/PopupS_Dlg/m_ContentText: label \"No player has that name.\"", output);
        Assert.Contains("On_GuildFireSucceed", output);
        // Only the text after the fire result is searched, so Drifter's row printed earlier does
        // not count.
        Assert.DoesNotContain("UIRoot/GuildMember_Panel/m_Grid/Item001", output.Substring(output.IndexOf("On_GuildFireSucceed")));
        Assert.Contains("On_GuildTerminateNotify", output);
        Assert.Contains(Empty + "m_GuildCreatePanel/m_CreateBtn: button", output);

        // Drifter's later run finds no guild, and no label names the dissolved one.
        output = Play(guild[1], OpenGuild + "show");
        Assert.Contains("Bring In: GuildHomeEmpty_Panel", output);
        Assert.DoesNotContain("label \"Chiefs\"", output);
    }

    [Fact]
    public void TheDailyBoxOpensWithTheDaysLivenessAndGivesTheThingChosen()
    {
        string leader = m_Server.NewPlayer("Opener", "level=7&gold=300&coin=1000");
        Play(leader, OpenGuild + Found("Openers"));
        // Donating 20 gold gives 100 of the 500 daily liveness, which opens the box. Choosing
        // option 01 gives 5000 coins, taking the 1000 to 6000.
        string output = Play(leader, OpenGuild + DonateGold(20) + "click " + Home + "m_GuildLevenessBtn\nshow\n" +
            "click UIRoot/GuildLivenessDetailInfo_Panel/m_Grid/9999999999900/mObj2/mObj2_ReceiveBtn\nshow\n" +
            "click UIRoot/GuildSummonReward_Dlg/m_ChooseBtnList/01\nshow");
        Assert.Contains("UIRoot/GuildLivenessDetailInfo_Panel/m_GuildLiveness: label \"Guild daily guild liveness 100/500\"", output);
        Assert.Contains("UIRoot/GuildSummonReward_Dlg/m_Cardlist/0/m_NumLabel: label \"x5000\"", output);
        Assert.Contains("UIRoot/TopUI_Dlg/m_Coin: label \"6000\"", output);
        Assert.Contains("On_GuildDailyStatus_rsponse 1", output);
    }

    [Fact]
    public void AnExpeditionSetsOutWhenACardAndAHiredOneFillIt()
    {
        string leader = m_Server.NewPlayer("Scout", "level=7&gold=300");
        Play(leader, OpenGuild + Found("Scouts"));
        string quest = "UIRoot/GuildExpedition_Panel/m_Expedition_Guild_UnFinishedItem/";
        // The 100 gold donated gives the liveness that unlocks the expedition entry. Row 0 is
        // filled with the player's own card from the selector and row 1 with a hired card, each
        // after a confirm popup.
        string output = Play(leader, OpenGuild + DonateGold(100) + "click " + Home + "m_GuildLevenessBtn\n" +
            "click UIRoot/GuildLivenessDetailInfo_Panel/m_Grid/9999999999500/mObj3/m_ExpeditionGoBtn\n" +
            "click " + quest + "m_CreateGuildExpeditionBtn\nclick UIRoot/Popup_Dlg/m_OkBtn\nshow\n" +
            "click " + quest + "m_ChooseList/0/m_ChooseBtn\nclick UIRoot/Popup_Dlg/m_OkBtn\n" +
            "click UIRoot/ExpeditionSelectCard_Dlg/m_CardGrid/m_CardPrefab(Clone)\n" +
            "click " + quest + "m_ChooseList/1/m_EmployBtn\nclick UIRoot/Popup_Dlg/m_OkBtn\nshow");
        Assert.Contains(quest + "m_ChooseList/1/m_ElementLable: label \"Intelligence\"", output);
        Assert.Contains(quest + "m_ChooseList/0/m_CardHolder/m_Holder/Card(Clone)/m_NameLab: label \"[FFFFFF]Swordsman[-]\"", output);
        Assert.Contains("UIRoot/GuildExpedition_Panel/m_ExpeditionOnGoingNumLabParent/m_ExpeditionOnGoingNumLab: label \"1\"", output);
        // 100 gold donated, 10 to open the quest, 10 for the hired card.
        Assert.Contains("UIRoot/TopUI_Dlg/m_Gold: label \"80\"", output);
    }

    [Fact]
    public void ACardIsLentToTheGuildHiredForAStageAndTakenBack()
    {
        string[] guild = GuildOfTwo("Lender", "Hirer", "Lenders");
        string employ = OpenGuild + "click " + Home + "m_EmployBtn\n";
        // The leader lends a card by filling the empty slot 1_00, and the lent card then shows in
        // slot 0_00.
        string output = Play(guild[0], employ +
            "click UIRoot/HomeEmployCard_Panel/m_Grid/1_00/m_AddBtn\nclick UIRoot/SelectCard_Dlg/m_CardGrid/m_CardPrefab(Clone)\nshow");
        Assert.Contains("UIRoot/HomeEmployCard_Panel/m_Grid/0_00/m_CardHolder/m_Holder/Card(Clone)/m_NameLab: label \"[FFFFFF]Swordsman[-]\"", output);

        // The member's team: their own Mage and Archer, and the lent Swordsman for its 100 coins.
        const string Team = "UIRoot/TeamCardSet_Dlg/";
        // The member enters a stage, picks team 0 and its first slot, then takes the lent card
        // from the guild friends list. The confirm popup names the fee.
        output = Play(guild[1], OpenGuild + "click UIRoot/TopUI_Dlg/m_PveBtn\nclick UIRoot/PVEHome_Panel/Maps/m_Grid/989899/m_EnterBtn\nwait 60\n" +
            "click UIRoot/PveLevel_Panel/m_LevelHolder/m_PrefabSmallArena(Clone)\nclick UIRoot/PveLevel_Panel/m_StartBtn\n" +
            "click " + Team + "m_HomeCardTeamListItem/m_TeamBtnList/0\nclick " + Team + "m_TeamItem/m_CardList/0\n" +
            "click " + Team + "m_FriendBtn\nclick " + Team + "m_GuildFriendItem/m_Grid/Item000\nclick " + Team + "m_OkBtn\nshow\n" +
            "click UIRoot/Popup_Dlg/m_OkBtn\nwait 60\nshow");
        Assert.Contains("UIRoot/Popup_Dlg/m_ContentText: label \"Use employ card need cost money 100\"", output);
        // The first money figure is 400 after paying 100 for the hired card.
        Assert.Contains("On_UpdateMoneyInfo 400 0", output);
        Assert.Contains("UIRoot/GameUI(Clone)/m_PlayerItems/2/m_Holder/Card(Clone)/m_NameLab: label \"[FFFFFF]Swordsman[-]\"", output);

        // Recalling the card brings up what it earned while lent: the 100 the member paid.
        output = Play(guild[0], employ + "click UIRoot/HomeEmployCard_Panel/m_Grid/0_00/m_RecallBtn\nclick UIRoot/Popup_Dlg/m_OkBtn\nshow");
        Assert.Contains("Bring In: EmployAccumMoney_Dlg", output);
        Assert.Contains("UIRoot/EmployAccumMoney_Dlg/m_01Lab: label \"Employ guyong money 100\"", output);
        // Only the text after the earnings dialog is searched, so the add button is the slot's
        // state after the recall.
        Assert.Contains("UIRoot/HomeEmployCard_Panel/m_Grid/1_00/m_AddBtn: button", output.Substring(output.IndexOf("Bring In: EmployAccumMoney_Dlg")));
    }
}
