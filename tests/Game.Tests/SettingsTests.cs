/*
 * Drives the game client through scripted UI steps against one shared server and checks its text
 * output for the tutorial's end and the More menu. Each script is a newline-separated list of
 * click, type, wait and show steps passed to Play, and show dumps the visible widgets for the
 * assertions to search. A test that needs two sessions creates prefs with GameRun.NewPrefs and
 * passes the same prefs to both Play calls, so the second run logs back in as the player from the
 * first.
 */
using Xunit;

/// <summary>The tutorial's end, and the More menu: options, push switches, support links, quitting.</summary>
public class SettingsTests : IClassFixture<ServerProcess>
{
    /// <summary>
    /// Opens the More menu from the top bar; the trailing newline lets the next step be appended
    /// directly.
    /// </summary>
    private const string More = "click UIRoot/TopUI_Dlg/m_MoreBtn\n";

    /// <summary>
    /// xUnit builds one fixture per test class, so every test here shares this server and each uses
    /// its own nickname.
    /// </summary>
    private readonly ServerProcess m_Server;

    public SettingsTests(ServerProcess server)
    {
        m_Server = server;
    }

    [Fact]
    public void TheFirstBattleIsPlayedOnce()
    {
        string prefs = GameRun.NewPrefs();
        // The battle's end saves the state that the next login starts from.
        Assert.Contains("tutor_end {fb_content_id=4}", m_Server.Play(GameRun.ToHome("Quinn") + "wait 600", prefs));
        // The second run reuses the prefs, so it resumes the same player instead of starting a new
        // one.
        string output = m_Server.Play(GameRun.LogBackIn, prefs);
        Assert.Contains("Scene Menu_Main", output);
        Assert.DoesNotContain("Scene Menu_Battle", output);
    }

    [Fact]
    public void SoundSwitchedOffStaysOff()
    {
        // Options is opened again after OK, so the final show reflects what the dialog reloads,
        // not only what was just clicked.
        string output = m_Server.Play(GameRun.ToHome("Rosa") + More + "click UIRoot/More_Panel/m_OptionsBtn\n" +
            "click UIRoot/Options_Dlg/m_SoundCheckBox\nclick UIRoot/Options_Dlg/m_OKBtn\nclick UIRoot/More_Panel/m_OptionsBtn\nshow");
        Assert.Contains("UIRoot/Options_Dlg/m_SoundCheckBox: checkbox off", output);
        Assert.Contains("UIRoot/Options_Dlg/m_MusicCheckBox: checkbox on", output);
    }

    [Fact]
    public void PushSwitchesAreKeptByTheServer()
    {
        string prefs = GameRun.NewPrefs();
        m_Server.Play(GameRun.ToHome("Sven") + More + "click UIRoot/More_Panel/m_PushBtn\nclick UIRoot/Push_Dlg/m_PVPCheck\n" +
            "click UIRoot/Push_Dlg/m_SaveBtn", prefs);
        string output = m_Server.Play(GameRun.LogBackIn + More + "click UIRoot/More_Panel/m_PushBtn\nshow", prefs);
        Assert.Contains("UIRoot/Push_Dlg/m_PVPCheck: checkbox off", output);
        Assert.Contains("UIRoot/Push_Dlg/m_SummonCheck: checkbox on", output);
    }

    [Fact]
    public void SupportLinksOpenInTheBrowser()
    {
        string output = m_Server.Play(GameRun.ToHome("Tina") + More + "click UIRoot/More_Panel/m_SupportBtn\n" +
            "click UIRoot/Support_Dlg/m_BugReporting\nclick UIRoot/Support_Dlg/m_ForumsBtn\n" +
            "click UIRoot/More_Panel/HelpBtn\nclick UIRoot/Help_Dlg/m_EmailBtn");
        Assert.Contains("Browser.Open: http://support.helpdesk.example", output);
        Assert.Contains("Browser.Open: http://support.example/forums", output);
        Assert.Contains("Application.OpenURL mailto:support%40helpdesk.example?subject=Help", output);
    }

    [Fact]
    public void ABoundGuestIsNoLongerOfferedTheBind()
    {
        string output = m_Server.Play(GameRun.ToHome("Vera") + More + "click UIRoot/More_Panel/m_BindBtn\n" +
            "type UIRoot/Register_Dlg/m_UserNameInput vera@example.com\ntype UIRoot/Register_Dlg/m_PasswordInput secret1\n" +
            "type UIRoot/Register_Dlg/m_PasswordRepeatInput secret1\nclick UIRoot/Register_Dlg/m_RegisterBtn\nshow");
        Assert.Contains("Bring In: Banding_Dlg", output);
        // Only the output after the last Banding dialog is searched, so a bind button shown before
        // registering is not counted.
        Assert.DoesNotContain("UIRoot/More_Panel/m_BindBtn: button", output.Substring(output.LastIndexOf("Bring In: Banding_Dlg")));
    }

    [Fact]
    public void QuitAsksFirst()
    {
        string output = m_Server.Play(GameRun.ToHome("Umar") + More + "click UIRoot/More_Panel/m_QuitBtn\nshow\nclick UIRoot/Quit_Dlg/m_OKBtn");
        Assert.Contains("UIRoot/Quit_Dlg/m_Content: label \"Quit the game?\"", output);
        Assert.Contains("Application.Quit", output);
    }
}
