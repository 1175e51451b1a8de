/*
 * Drives the game client with scripted UI commands against a shared test server to check the guild
 * boss. The founder donates gold, spends guild liveness to call the boss, cheers, fights it on
 * auto and buys another try, while a plain member is refused the call. NewPlayer builds each
 * player and may found a guild for it. Play runs the command scripts, starting each one with a
 * fresh login. The assertions search the client's printed labels and log lines.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The guild boss (Guild.GuildBossreset: monster 300201, 30,000 health), called by an officer with
/// the day's guild liveness and attacked by the members once a day, more for gold.
/// </summary>
public class GuildBossTests : IClassFixture<ServerProcess>
{
    /// <summary>
    /// Each constant is a piece of a newline-separated command script: a verb, then a UI path. The
    /// paths are joined by plain concatenation, so a prefix has to end with a slash.
    /// </summary>
    private const string OpenGuild = "click UIRoot/TopUI_Dlg/m_GuildBtn\n";
    private const string Home = "UIRoot/GuildHome_Panel/";
    private const string Empty = "UIRoot/GuildHomeEmpty_Panel/";
    private const string OpenBossEvent = OpenGuild + "click " + Home + "m_GuildLevenessBtn\n";
    /// <summary>The boss row of the guild's daily events (named after its 300 points needed).</summary>
    private const string Event = "UIRoot/GuildLivenessDetailInfo_Panel/m_Grid/9999999999700/";
    private const string Boss = "UIRoot/GuildBossInfo_Panel/";

    /// <summary>
    /// The xUnit class fixture shares this one server across every test in the class, so its state
    /// carries over from test to test. For that reason each test uses its own nicknames and guild
    /// names.
    /// </summary>
    private readonly ServerProcess m_Server;

    public GuildBossTests(ServerProcess server)
    {
        m_Server = server;
    }

    /// <summary>A new player with the figures given (through test_player.php) and a guild of its own or, with no guild name, none.</summary>
    private string NewPlayer(string nickname, string figures, string guild)
    {
        string prefs = m_Server.NewPlayer(nickname, figures);
        if (guild != null)
        {
            Play(prefs, OpenGuild + "type " + Empty + "m_GuildCreatePanel/m_NameField " + guild + "\nclick " + Empty + "m_GuildCreatePanel/m_CreateBtn\n");
        }
        return prefs;
    }

    private string Play(string prefs, string commands)
    {
        // GameRun.LogBackIn goes in front of every script, so each call is a new session on the
        // same prefs file. The UI starts over each time, which is why the scripts reopen the guild
        // and boss panels.
        return m_Server.Play(GameRun.LogBackIn + commands, prefs);
    }

    [Fact]
    public void TheLeaderCallsTheBossCheersAndAttacksItsHealthFallsAndAnotherTryIsBought()
    {
        string leader = NewPlayer("Summoner", "level=7&gold=300", "Summoners");
        // The script runs in this order: donate 60 gold, pick the first boss and confirm, open its
        // panel, cheer, engage with the first team, and fight on auto until the end dialog. It
        // then reopens the panel and presses engage again, which asks to buy a try once none is
        // left.
        string output = Play(leader, OpenGuild + "click " + Home + "m_DonateBtn\nclick UIRoot/GuildDonate_Dlg/m_GoldDonateBtn\n" +
            "type UIRoot/GuildGoldExchange_Dlg/m_InputField 60\nwait 5\nclick UIRoot/GuildGoldExchange_Dlg/m_OkBtn\nclick UIRoot/GuildDonate_Dlg/m_CloseBtn\n" +
            "click " + Home + "m_GuildLevenessBtn\nclick " + Event + "mObj1/m_BossGoBtn\nshow\n" +
            "click UIRoot/SelectBoss_Dlg/m_HolderList+m_BtnList/0\nclick UIRoot/SelectBoss_Dlg/m_OkBtn\nclick UIRoot/PopupS_Dlg/m_OkBtn\n" +
            "click " + Event + "mObj1/m_BossGoBtn\nwait\nclick " + Boss + "m_GuWuBtn\nclick UIRoot/Popup_Dlg/m_OkBtn\nclick UIRoot/PopupS_Dlg/m_OkBtn\n" +
            "click " + Boss + "m_EngageBtn1\nclick UIRoot/TeamCardSet_Dlg/m_HomeCardTeamListItem/m_TeamBtnList/0\nclick UIRoot/TeamCardSet_Dlg/m_OkBtn\n" +
            "wait 60\nclick UIRoot/GameUI(Clone)/m_AutoBtn/m_Btn\nwait 3600\nshow\nclick UIRoot/BossEnd_Dlg/m_OkButton\nwait 60\n" +
            "click " + Event + "mObj1/m_BossGoBtn\nwait\nshow\nclick " + Boss + "m_EngageBtn1\nshow\nclick UIRoot/Popup_Dlg/m_OkBtn\nshow");
        Assert.Contains("UIRoot/SelectBoss_Dlg/m_CostList/0: label \"Cost guild liveness 200\"", output);
        Assert.Contains("On_CreateGuildBossResult Done.", output);
        Assert.Contains(Boss + "m_ATKSub: label \"Guild atksub 1\"", output);
        // The damage the boss end shows comes off the boss and heads the guild's ranking.
        int damage = int.Parse(Regex.Match(output, "UIRoot/BossEnd_Dlg/m_PointText: label \"(\\d+)\"").Groups[1].Value);
        Assert.InRange(damage, 1, 24000);
        // The remaining health uses the invariant "#,#" pattern to match the label. For example, a
        // damage of 1234 leaves 28766, shown as "28,766" inside the [ffcc33]...[-] colour tags.
        Assert.Contains(Boss + "m_RemainHp: label \"[ffcc33]" + (30000 - damage).ToString("#,#", CultureInfo.InvariantCulture) + "[-]/30,000\"", output);
        Assert.Contains(Boss + "m_LeaderboardItems/0/m_NameLabel: label \"Summoner\"", output);
        Assert.Contains(Boss + "m_LeaderboardItems/0/m_ScoreLabel: label \"" + damage + "\"", output);
        // The day's try spent, another is bought: 100 gold paid for the guild, 60 given, 50 to cheer, 20 for the try.
        Assert.Contains(Boss + "m_BossAttackNum: label \"Residuedegree info 0 1\"", output);
        Assert.Contains("UIRoot/Popup_Dlg/m_ContentText: label \"Guild boss attack reset tips 20\"", output);
        // The starting 300 gold, less 100, 60, 50 and 20, leaves 70.
        Assert.Contains("UIRoot/TopUI_Dlg/m_Gold: label \"70\"", output);
        Assert.Contains(Boss + "m_BossAttackNum: label \"Residuedegree info 1 1\"", output);
    }

    [Fact]
    public void AMemberCantCallTheBossOnlyAnOfficerMay()
    {
        string leader = NewPlayer("Warlord", "level=7&gold=300", "Warlords");
        string member = NewPlayer("Footman", "level=7", null);
        Play(member, OpenGuild + "type " + Empty + "m_GuildSearchPanel/m_SearchField Warlords\nclick " + Empty + "m_GuildSearchPanel/m_SearchBtn\n" +
            "click " + Empty + "m_GuildSearchPanel/m_Grid/Item000/m_Btn\nclick UIRoot/GuildDetailInfo_Dlg/m_JoinBtn\n");
        Play(leader, OpenGuild + "click " + Home + "m_ApplyBtn\nclick UIRoot/GuildApplicant_Panel/m_Grid/Item000/m_PassBtn\n");
        string output = Play(member, OpenBossEvent + "click " + Event + "m_BossGoBtn01\nshow");
        // Both players press the same button while no boss has been called. The member stops at
        // the rank check; the leader gets past it and reaches the missing-boss message.
        Assert.Contains("UIRoot/PopupS_Dlg/m_ContentText: label \"Guild boss limit open\"", output);
        output = Play(leader, OpenBossEvent + "click " + Event + "m_BossGoBtn01\nshow");
        Assert.Contains("UIRoot/PopupS_Dlg/m_ContentText: label \"Boss not found\"", output);
    }
}
