using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The guild's PvE stages: the region Guild Fort (its first stage, Guild Fort Gate, monster 300201 of
/// 30,000 health, opens at guild level 1), fought by the members on the guild level map.
/// </summary>
public class GuildPveTests : IClassFixture<ServerProcess>
{
    private const string Empty = "UIRoot/GuildHomeEmpty_Panel/";
    private const string Map = "UIRoot/GuildLevel_Panel/";
    /// <summary>The region's row is named 999999 minus its id.</summary>
    private const string ToFort = "click UIRoot/GuildHome_Panel/m_BattlesBtn\nshow\nclick UIRoot/GuildActivity_Panel/m_Grid/799989/m_Btn\nwait 60\n";
    private const string Gate = "click " + Map + "m_LevelHolder/m_PrefabSmallArena(Clone)\n";

    private readonly ServerProcess m_Server;

    public GuildPveTests(ServerProcess server)
    {
        m_Server = server;
    }

    /// <summary>A new player who founds a guild of the given name; the commands then run in that login.</summary>
    private string Founder(string nickname, string guild, string commands)
    {
        string prefs = m_Server.NewPlayer(nickname, "level=7&gold=300");
        return m_Server.Play(GameRun.LogBackIn + "click UIRoot/TopUI_Dlg/m_GuildBtn\ntype " + Empty + "m_GuildCreatePanel/m_NameField " + guild + "\n" +
            "click " + Empty + "m_GuildCreatePanel/m_CreateBtn\n" + commands, prefs);
    }

    [Fact]
    public void AMemberFightsTheGuildStageItsProgressShowsTheDamageAndTheRankingListsTheMember()
    {
        string output = Founder("Raider", "Raiders", ToFort + Gate + "show\nclick " + Map + "m_StartBtn\nwait 60\n" +
            "click UIRoot/GameUI(Clone)/m_AutoBtn/m_Btn\nwait 3600\nclick UIRoot/MatchEnd_Dlg/m_OkButton\nwait 60\n" +
            Gate + "click " + Map + "m_LeaderBoardBtn\nshow");
        Assert.Contains("UIRoot/GuildActivity_Panel/m_Grid/799989/m_NameLab: label \"Guild Fort\"", output);
        Assert.Contains(Map + "m_PveLevelDetailInfo/m_Name: label \"Guild Fort Gate\"", output);
        Assert.Contains(Map + "m_LevelHolder/m_PrefabSmallArena(Clone)/m_ProgressLab: label \"0 %\"", output);
        Assert.Contains("Scene Menu_Battle", output);
        // Back on the map, the stage's progress is the damage the fight did, which heads the ranking.
        int damage = int.Parse(Regex.Match(output, "UIRoot/GuildRank_Dlg/m_Grid/Item000/m_DamageLab: label \"(\\d+)\"").Groups[1].Value);
        Assert.InRange(damage, 1, 29999);
        Assert.Contains("UIRoot/GuildRank_Dlg/m_Grid/Item000/m_NameLab: label \"Raider\"", output);
        Assert.Contains(Map + "m_LevelHolder/m_PrefabSmallArena(Clone)/m_ProgressLab: label \"" + string.Format(CultureInfo.InvariantCulture, "{0:P0}", (float)damage / 30000) + "\"", output);
        Assert.Contains(Map + "m_PveLevelDetailInfo/m_AttackCount: label \"1\"", output);
    }

    [Fact]
    public void StartingBeforeAStageIsChosenIsRefused()
    {
        string output = Founder("Hasty", "Hasties", ToFort + "click " + Map + "m_StartBtn\nshow");
        Assert.Contains("UIRoot/PopupS_Dlg/m_ContentText: label \"Not this pve\"", output);
        Assert.DoesNotContain("Scene Menu_Battle", output);
    }
}
