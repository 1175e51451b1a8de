/*
 * Card-screen tests driven through one game server that every test in the class shares: each test
 * writes a script of click, wait and show commands, has the server play it for a character, and
 * searches the printed output for expected labels, button states and server replies. CardServer is
 * the xUnit class fixture, so its ServerProcess is created once before the first test and disposed
 * after the last. Every test on the shared server plays a character with its own name. A test that
 * needs different starting items starts its own ServerProcess and disposes it with a using block.
 */
using System;
using System.Linq;
using Xunit;

/// <summary>
/// A server whose new characters start with coins, gold, EXP cards, evolution stones, devil fruits,
/// a second Archer, three Mage shards and twenty-two Knight shards.
/// </summary>
public sealed class CardServer : IDisposable
{
    /// <summary>
    /// Created when xUnit builds the fixture and reused by every CardTests test, so what one test's
    /// character spends or earns never reaches another character's starting bag.
    /// </summary>
    public readonly ServerProcess Server = new ServerProcess("99999:5000,100000:100,4001100:6,50001:5,20001:5,20002:3,1003010:1,1002999:3,1004999:22");

    /// <summary>
    /// xUnit calls this once, after the last test of the class, which stops the shared server.
    /// </summary>
    public void Dispose()
    {
        Server.Dispose();
    }
}

/// <summary>Teams and leaders, card details, levelling, evolving, skills, devil fruit, shards and the collection.</summary>
public class CardTests : IClassFixture<CardServer>
{
    /// <summary>
    /// Script fragments start a line and end with a newline, so they can be joined straight into a
    /// Play script.
    /// </summary>
    private const string Cards = "click UIRoot/TopUI_Dlg/m_CardBtn\n";
    /// <summary>
    /// Prefix of every path inside the first team on the team panel; several tests combine it with
    /// their own suffixes for both clicks and assertions.
    /// </summary>
    private const string Team1 = "UIRoot/CardAllTeam_Panel/m_TeamList/0/";
    // The starting team: Swordsman, Mage, Archer.
    private const string Swordsman = "click " + Team1 + "m_CardList/0\n";
    /// <summary>
    /// Index 2 of the starting team, after the Swordsman at 0 and the Mage at 1.
    /// </summary>
    private const string Archer = "click " + Team1 + "m_CardList/2\n";
    /// <summary>
    /// Opens one of the card info panel's bottom buttons; the button name and its newline are
    /// appended after it.
    /// </summary>
    private const string Bottom = "click UIRoot/CardInfoHome_Panel/m_CardInfoHomeBottom/";

    private readonly ServerProcess m_Server;

    /// <summary>
    /// Receives the class fixture and keeps only its server.
    /// </summary>
    public CardTests(CardServer server)
    {
        m_Server = server.Server;
    }

    /// <summary>
    /// Counts lines, not occurrences, so a text that appears twice on one line counts once; for
    /// example, a card named on three separate lines of the output gives 3.
    /// </summary>
    private static int Count(string output, string text)
    {
        return output.Split('\n').Count(l => l.Contains(text));
    }

    [Fact]
    public void ACardIsTakenOutOfTheTeam()
    {
        // Replacing slot 2 (the Archer) and confirming leaves the Mage in slot 1 and no card
        // holder at all under slot 2.
        string output = m_Server.Play(GameRun.ToHome("Clara") + Cards + "click " + Team1 + "m_ReplaceBtn\n" +
            "click UIRoot/TeamCardSet_Dlg/m_TeamItem/m_CardList/2\nclick UIRoot/TeamCardSet_Dlg/m_OkBtn\nshow");
        Assert.Contains("On_linktoCardArrayResult eSuccessDstBagID:1", output);
        Assert.Contains(Team1 + "m_CardList/1/m_Holder/m_Holder/Card(Clone)/m_NameLab: label \"[FFFFFF]Mage[-]\"", output);
        Assert.DoesNotContain(Team1 + "m_CardList/2/m_Holder", output);
    }

    [Fact]
    public void TheStrongestTeamTakesOneCardOfEachKindAndTheLeaderIsChosen()
    {
        string output = m_Server.Play(GameRun.ToHome("Conrad") + Cards + "click " + Team1 + "m_AutoBtn\n" +
            "click UIRoot/PopupS_Dlg/m_OkBtn\nshow\nclick " + Team1 + "m_LeaderBtn\nclick " + Team1 + "m_CardList/1\nshow");
        // Everything from the last leader reply onwards, so the counts below see only the screen
        // printed after the leader change and not the earlier show.
        string chosen = output.Substring(output.LastIndexOf("On_selectCaptainCardResult"));
        Assert.Contains("On_selectMaxPowerCardArrayResult:Done.slotVec5", output);
        // Exactly one line under slot 0's name label after the leader change, so the show did not
        // list that slot twice.
        Assert.Equal(1, Count(chosen, Team1 + "m_CardList/0/m_Holder/m_Holder/Card(Clone)/m_NameLab"));
        // The strongest team is led by its Archer, who has no leader skill (LeaderSkill 0; skill 0
        // is the plain attack).
        Assert.Contains(Team1 + "m_CardSKillItem/m_LeaderSkilLab: label \"Leader skill: None\"", output);
        Assert.Equal(1, Count(chosen, "[FFFFFF]Archer[-]"));
        // Selecting slot 1 of the first team as leader must be confirmed by the server for bag 1,
        // slot 1.
        Assert.Contains("On_selectCaptainCardResult:Done.DstbagID1Dstslot:1", output);
        Assert.Contains(Team1 + "m_CardSKillItem/m_LeaderSkilLab: label \"Leadership Lv.1: Team STR +3.\"", chosen);
        // Team 2 opens at level 10: its default line-up is not offered yet.
        Assert.Contains("UIRoot/CardAllTeam_Panel/m_TeamList/1/m_DefaultBtn: button disabled", output);
    }

    [Fact]
    public void CardDetailsAndSetBonuses()
    {
        string output = m_Server.Play(GameRun.ToHome("Carla") + Cards + Swordsman + "click UIRoot/CardInfoHome_Panel/m_DetailBtn\n" +
            "show\nclick UIRoot/CardSDetailedInfo_Dlg/m_CloseBtn\nclick UIRoot/CardInfoHome_Panel/m_SutbelBtn\nshow");
        Assert.Contains("UIRoot/CardInfoHome_Panel/m_CardBaseInfo/m_Name: label \"[FFFFFF]Swordsman[-]\"", output);
        Assert.Contains("UIRoot/CardSDetailedInfo_Dlg/m_MaxHPLabel: label \"HP:", output);
        Assert.Contains("UIRoot/SutmbelCom_Dlg/m_Table/mPrefab(Clone)/m_CardsLabel", output);
    }

    [Fact]
    public void ACardFedPastThePlayersLevelStopsShortOfIt()
    {
        // The chosen EXP cards are worth more than the card can hold; the server stops it at 74
        // experience, one short of the 75 shown as needed.
        string output = m_Server.Play(GameRun.ToHome("Cecil") + Cards + Swordsman + Bottom + "m_UpgradeBtn\n" +
            "click UIRoot/CardUpgrade_Panel/m_CardHolderList/0\nclick UIRoot/MaterialBagSelect_Panel/m_MaterialSelect/m_Grid/MaterialItem000\n" +
            "click UIRoot/MaterialBagSelect_Panel/m_LeftBtn\nclick UIRoot/CardUpgrade_Panel/m_UpgradeBtn\n" +
            "click UIRoot/Popup_Dlg/m_OkBtn\nwait 200\nshow");
        Assert.Contains("On_LevelUpCardResult eSuccess exp = 74", output);
        Assert.Contains("UIRoot/CardUpgrade_Panel/m_CardExpInfo/m_ExpLab: label \"74/75\"", output);
        Assert.Contains("UIRoot/CardUpgrade_Panel/m_ExpNum: label \"[exp1] × 5     [exp2] × 0     [exp3] × 0\"", output);
    }

    [Fact]
    public void ACardLevelsUpAndItsSkillWithASkillPointForTheDailyMission()
    {
        // The character is created at the level the daily missions open at, and LogBackIn plays it
        // with these prefs, so the mission dialog at the end can show progress.
        string prefs = m_Server.NewPlayer("Celine", "level=" + GameEnum.OPEN_Mission_LEVEL);
        string output = m_Server.Play(GameRun.LogBackIn + Cards + Swordsman + Bottom + "m_UpgradeBtn\n" +
            "click UIRoot/CardUpgrade_Panel/m_AutoChooseBtn\nshow\n" +
            "click UIRoot/CardUpgrade_Panel/m_CardHolderList/0\nclick UIRoot/MaterialBagSelect_Panel/m_MaterialSelect/m_Grid/MaterialItem000\nshow\n" +
            "click UIRoot/MaterialBagSelect_Panel/m_LeftBtn\nclick UIRoot/CardUpgrade_Panel/m_UpgradeBtn\nwait 200\nshow\n" +
            "click UIRoot/CardUpgradeLevelUpResult_Dlg/m_CloseBtn\nclick UIRoot/CardUpgrade_Panel/m_BackBtn\n" + Bottom + "m_SkillPointBtn\n" +
            "click UIRoot/CardSkillPointAddResult_Dlg/m_AddOneSkillPointBtn\nclick UIRoot/CardSkillPointAddResult_Dlg/m_BackBtn\n" +
            Bottom + "m_SkillBtn\nclick UIRoot/CardSkillUpgrade_Panel/m_SkillUpgradeItemList/0/m_UpgradeBtn\nshow\n" +
            "click UIRoot/CardSkillUpgrade_Panel/m_BackBtn\nclick UIRoot/TopUI_Dlg/m_HomeBtn\nclick UIRoot/Home_Panel/m_MissionBtn\nshow", prefs);
        // The automatic choice takes all six EXP cards, and the cost counts each.
        Assert.Contains("UIRoot/CardUpgrade_Panel/m_CardExpInfo/m_AddExpLab: label \"+600\"", output);
        // The coin cost matches the +600 experience added: 600 coins for six cards.
        Assert.Contains("UIRoot/CardUpgrade_Panel/m_CostUpgradeLab: label \"Cost: [ffffff]600[-] coins\"", output);
        Assert.Contains("UIRoot/MaterialBagSelect_Panel/m_MaterialSelect/m_Grid/MaterialItem000/m_SelectObj: sprite", output);
        Assert.Contains("UIRoot/CardUpgrade_Panel/m_CardExpInfo/m_LevelLab: label \"Card item level 2\"", output);
        Assert.Contains("On_LevelUpSkillResult eSuccess", output);
        Assert.Contains("UIRoot/CardSkillUpgrade_Panel/m_SkillUpgradeItemList/0/m_LevelLabel: label \"Lv.2\"", output);
        // Level 2 of the skill is the card's level: no further.
        Assert.Contains("UIRoot/CardSkillUpgrade_Panel/m_SkillUpgradeItemList/0/m_UpgradeBtn: button disabled", output);
        Assert.Contains("UIRoot/DayMission_Dlg/m_Grid/0/m_NameLabel: label \"Upgrade the skill any 1 times\"", output);
        Assert.Contains("UIRoot/DayMission_Dlg/m_Grid/0/m_ProgressLabel: label \"1/1\"", output);
    }

    [Fact]
    public void WithoutOldExpCardsThereIsNothingToConvert()
    {
        string output = m_Server.Play(GameRun.ToHome("Cosima") + Cards + Swordsman + Bottom + "m_UpgradeBtn\n" +
            "click UIRoot/CardUpgrade_Panel/m_Exchangebtn\nclick UIRoot/Popup_Dlg/m_OkBtn\nshow");
        Assert.Contains("UIRoot/PopupS_Dlg/m_ContentText: label \"You have none of that.\"", output);
    }

    [Fact]
    public void AnArcherEvolvesIntoARanger()
    {
        // Only the Archer opens the evolve dialog here; the coin label afterwards shows what
        // evolving cost.
        string output = m_Server.Play(GameRun.ToHome("Cyril") + Cards + Archer + Bottom + "m_EvolveBtn\n" +
            "click UIRoot/CardAdvanced_Dlg/m_AdvanceBtn\nwait 300\nshow");
        Assert.Contains("On_EvolveCardResult eSuccess", output);
        Assert.Contains("UIRoot/CardAdvancedResult_Dlg/m_CardName: label \"Ranger\"", output);
        Assert.Contains("UIRoot/TopUI_Dlg/m_Coin: label \"4500\"", output);
    }

    [Fact]
    public void SkillsWaitForTheCardLevelAndSkillPointsAreBought()
    {
        // The skill panel is read first, while the card is still level 1, and only then is a skill
        // point bought, so the disabled button comes from the card level rather than from missing
        // points.
        string output = m_Server.Play(GameRun.ToHome("Corinna") + Cards + Swordsman + Bottom + "m_SkillBtn\nshow\n" +
            "click UIRoot/CardSkillUpgrade_Panel/m_BackBtn\n" + Bottom + "m_SkillPointBtn\n" +
            "click UIRoot/CardSkillPointAddResult_Dlg/m_AddOneSkillPointBtn\nshow");
        Assert.Contains("UIRoot/CardSkillUpgrade_Panel/m_SkillUpgradeItemList/0/m_NameLabel: label \"Power Slash\"", output);
        Assert.Contains("UIRoot/CardSkillUpgrade_Panel/m_SkillUpgradeItemList/0/m_UpgradeBtn: button disabled", output);
        Assert.Contains("On_UpdateSkillPoint1 10", output);
        Assert.Contains("UIRoot/TopUI_Dlg/m_Gold: label \"95\"", output);
    }

    [Fact]
    public void DevilFruitRaisesTheCardsStats()
    {
        string output = m_Server.Play(GameRun.ToHome("Cedric") + Cards + Swordsman + Bottom + "m_DevilBloodBtn\n" +
            "click UIRoot/DevilBlood_Panel/m_AutoChooseBtn\nclick UIRoot/DevilBlood_Panel/m_UseBtn\nwait 300\n" +
            "click UIRoot/DevilBlood_Panel/m_BackBtn\nclick UIRoot/CardInfoHome_Panel/m_DetailBtn\nshow");
        // The details dialog is opened after leaving the fruit panel, so it shows the stats after
        // the fruits were eaten.
        Assert.Contains("On_UseDevilFruitResult eSuccess", output);
        // Five VIT and three STR on a level 1 Swordsman (VIT 13.2, STR 15.5).
        Assert.Contains("UIRoot/CardSDetailedInfo_Dlg/m_VITLab: label \"VIT: [ffffff]18.2[-]\"", output);
        // One point per fruit on the stats quoted above: 13.2 + 5 = 18.2 VIT and 15.5 + 3 = 18.5
        // STR.
        Assert.Contains("UIRoot/CardSDetailedInfo_Dlg/m_STRLab: label \"STR: [ffffff]18.5[-]\"", output);
    }

    [Fact]
    public void KnightShardsMergeIntoAKnightAndTheBagTellsWhereToFindMore()
    {
        const string Bag = "click UIRoot/MaterialBag_Dlg/m_CardFragmentBtn\n";
        const string Shards = "UIRoot/MaterialBag_Dlg/m_FragmentObj/m_FragmentGrid/";
        // The first merge starts from the collection's not-yet-owned grid; the second, after the
        // Knight is owned, starts from the shard tab of the material bag, and the last click opens
        // the search dialog for more shards.
        string output = m_Server.Play(GameRun.ToHome("Chloe") + Cards + "click UIRoot/CardAllTeam_Panel/m_MaterialBtn\n" + Bag + "show\n" +
            "click UIRoot/MaterialBag_Dlg/m_BackBtn\nclick UIRoot/CardAllTeam_Panel/m_AllCardBtn\nwait 60\n" +
            "click UIRoot/CardBagColleciton_Panel/m_DemonListObj/m_GridNotYetDemons/00_01\n" +
            "click UIRoot/MergeFragmentCard_Dlg/m_SummonBtn\nwait 60\nshow\nclick UIRoot/NewCard_Dlg/m_CloseBtn\n" +
            // The Knight is owned now: its shards merge in the bag, which tells where to find more.
            "click UIRoot/CardBagColleciton_Panel/m_MaterialBagBtn\n" + Bag + "click " + Shards + "0_1004010\n" +
            "click UIRoot/MergeFragmentCard_Dlg/m_SummonBtn\nwait 60\nclick " + Shards + "1_1004010\nshow\n" +
            "click UIRoot/FindFragmentCard_Dlg/m_Grid/m_SearchPrefab(Clone)/m_GoBtn\nwait 30\nshow");
        Assert.Contains(Shards + "0_1004010/m_label: label \"[ffffff]× 22[-] \"", output);
        Assert.Contains(Shards + "1_1002010/m_label: label \"[ffffff]× 3[-] \"", output);
        Assert.Contains("UIRoot/NewCard_Dlg/m_CardName: label \"[00FF00]Knight[-]\"", output);
        // Four cards and two shard stacks are not five cards: "Own 5 cards" is reached with the Knight.
        Assert.True(output.IndexOf("On_SendCompleteAchievement AchievementID: 2") > output.IndexOf("Bring In: MergeFragmentCard_Dlg"));
        // One split-compose reply for each of the two merges.
        Assert.Equal(2, Count(output, "On_splitComposeCardAck bagID2"));
        // After the second merge only 2 of the 10 shards needed remain, shown in red.
        Assert.Contains("UIRoot/FindFragmentCard_Dlg/m_Num: label \"[ff0000]2[-]/10\"", output);
        Assert.Contains("UIRoot/FindFragmentCard_Dlg/m_Grid/m_SearchPrefab(Clone)/m_Conent: label \"Search in summon\"", output);
        Assert.Contains("UIRoot/Shop_Panel/m_ShopList/0/m_Title: label \"Coin Summon\"", output);
        // If the bag never opened, IndexOf gives -1 and Substring throws, which also fails the
        // test.
        Assert.DoesNotContain("Exception", output.Substring(output.IndexOf("Bring In: MaterialBag_Dlg")));
    }

    [Fact]
    public void AfterAPveWinTheLevelMapsEvolveShortcutEvolvesACard()
    {
        // The card evolved here is picked from the level map's shortcut after a won PvE battle,
        // not from the card screen.
        string output = m_Server.Play(GameRun.ToHome("Cornelia") + "click UIRoot/TopUI_Dlg/m_PveBtn\n" +
            "click UIRoot/PVEHome_Panel/Maps/m_Grid/989899/m_EnterBtn\nwait 60\nclick UIRoot/PveLevel_Panel/m_LevelHolder/m_PrefabSmallArena(Clone)\n" +
            "click UIRoot/PveLevel_Panel/m_StartBtn\nclick UIRoot/TeamCardSet_Dlg/m_HomeCardTeamListItem/m_TeamBtnList/0\nclick UIRoot/TeamCardSet_Dlg/m_OkBtn\nwait 60\n" +
            "click UIRoot/GameUI(Clone)/m_AutoBtn/m_Btn\nwait 2000\nclick UIRoot/MatchEnd_Dlg/m_OkButton\nwait 30\n" +
            "click UIRoot/PveLevel_Panel/RewardShortcuts/m_EvolveBtn\nclick UIRoot/SelectBagEvolve_Dlg/m_Grid/CardItem001\n" +
            "click UIRoot/SelectBagEvolve_Dlg/m_MainCardHolder/m_MainCardBtn\nclick UIRoot/CardAdvanced_Dlg/m_AdvanceBtn\nwait 300\nshow");
        Assert.Contains("UIRoot/CardAdvancedResult_Dlg/m_CardName: label \"Ranger\"", output);
        // The level map's top bar: the win's 100 coins in, the evolve's 1000 out.
        Assert.Contains("UIRoot/TopUI_Dlg/m_Coin: label \"4600\"", output);
    }

    [Fact]
    public void TheCollectionShowsAllRowsAndFiltersByDamageType()
    {
        const string List = "UIRoot/CardBagColleciton_Panel/m_DemonListObj/";
        // Prefix of an owned card's name label in the collection; each assertion appends the
        // quoted name.
        const string Owned = List + "m_GridDemons/m_PbDemos(Clone)/m_CardHolder/m_Holder/Card(Clone)/m_NameLab: label ";
        string output = m_Server.Play(GameRun.ToHome("Colette") + Cards + "click UIRoot/CardAllTeam_Panel/m_AllCardBtn\nwait 60\n" +
            "click " + List + "m_MagicBtn\nshow");
        // One row tab at a time, all rows first; without magic cards the physical ones stay.
        Assert.Contains(List + "m_BtnList/0: button, checkbox on", output);
        Assert.Contains(List + "m_BtnList/1: button, checkbox off", output);
        Assert.Contains(Owned + "\"[FFFFFF]Swordsman[-]\"", output);
        Assert.Contains(Owned + "\"[FFFFFF]Archer[-]\"", output);
        Assert.DoesNotContain(Owned + "\"[FFFFFF]Mage[-]\"", output);
    }

    [Fact]
    public void TheCollectionListsTheShardsFurthestFromTheirCardFirst()
    {
        // A server of its own with only shard stacks to start with; it is disposed at the end of
        // the block and lets the name Cyril be used again.
        using (ServerProcess server = new ServerProcess("1001999:9,1004999:1"))
        {
            // The listing is read straight after the collection opens, before any row tab is
            // changed.
            string output = server.Play(GameRun.ToHome("Cyril") + Cards + "click UIRoot/CardAllTeam_Panel/m_AllCardBtn\nwait 60\nshow");
            // The Knight's 1 of 10 goes before the Swordsman's 9 of 10 (not listed: the Swordsman is owned).
            Assert.Contains("UIRoot/CardBagColleciton_Panel/m_DemonListObj/m_GridNotYetDemons/00_00/m_NumLabel: label \"1/10\"", output);
        }
    }

    [Fact]
    public void AMaterialTellsWhereToFindIt()
    {
        // Item 1 of the evolve dialog's material list is clicked, which opens its tooltip with the
        // amount held and where to find more.
        string output = m_Server.Play(GameRun.ToHome("Claus") + Cards + Archer + Bottom + "m_EvolveBtn\n" +
            "click UIRoot/CardAdvanced_Dlg/m_MaterialList/1\nshow");
        Assert.Contains("UIRoot/ToolTipShard_Dlg/m_MaterialName: label \"Evolution Stone\"", output);
        Assert.Contains("UIRoot/ToolTipShard_Dlg/m_Number: label \"×5\"", output);
        Assert.Contains("m_Conent: label \"Search in mine\"", output);
    }
}
