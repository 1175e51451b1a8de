/*
 * Checks the client's start screens against the shared test server: account registration with its
 * name rule, form login, continuing with saved prefs, and guest login through to the first battle.
 * Each test passes a newline-separated command script to ServerProcess.Play, sometimes with a
 * prefs file from GameRun.NewPrefs that later calls reuse or that the test reads directly. The
 * assertions search the printed output for labels, buttons and log lines.
 */
using Xunit;

public class LoginTests : IClassFixture<ServerProcess>
{
    private readonly ServerProcess m_Server;

    public LoginTests(ServerProcess server)
    {
        m_Server = server;
    }

    /// <summary>
    /// This is the guest path up to the nickname prompt. The server is chosen by the row at Item099
    /// of the server list.
    /// </summary>
    private const string GuestToNickname =
        "click UIRoot/Start_Panel/m_StartUpBtn\n" +
        "click UIRoot/Start_Panel/m_FirstLoginScreen/m_GuestLoginBtn\n" +
        "click UIRoot/ServerList_Dlg/m_Grid/Item099/m_SelectBtn\n";

    /// <summary>Registers the account (password "secret1") from the first screen.</summary>
    private static string Register(string account)
    {
        // It types the same password twice so the repeat check passes, then waits for the server's
        // reply before the caller's commands run.
        return "click UIRoot/Start_Panel/m_StartUpBtn\nclick UIRoot/Start_Panel/m_FirstLoginScreen/m_RegisterBtn\n" +
            "type UIRoot/Register_Dlg/m_UserNameInput " + account + "\ntype UIRoot/Register_Dlg/m_PasswordInput secret1\n" +
            "type UIRoot/Register_Dlg/m_PasswordRepeatInput secret1\nclick UIRoot/Register_Dlg/m_RegisterBtn\nwait 30\n";
    }

    [Fact]
    public void ANewAccountIsRegisteredOnceItsNameIsAnEmailAddress()
    {
        // The first name has no "@", so the script dismisses the refusal popup, types a valid name
        // and registers again. The server list then appearing shows that the second attempt
        // succeeded.
        string output = m_Server.Play(Register("abcd") + "show\nclick UIRoot/PopupS_Dlg/m_OkBtn\n" +
            "type UIRoot/Register_Dlg/m_UserNameInput abcd@example.com\nclick UIRoot/Register_Dlg/m_RegisterBtn\nwait 30");
        Assert.Contains("UIRoot/PopupS_Dlg/m_ContentText: label \"The user name must be an e-mail address: it needs an \"@\" and no spaces.\"", output);
        Assert.Contains("Bring In: ServerList_Dlg", output);
    }

    [Fact]
    public void AnAccountLogsInWithTheForm()
    {
        m_Server.Play(Register("form@example.com"));
        string output = m_Server.Play("click UIRoot/Start_Panel/m_StartUpBtn\nclick UIRoot/Start_Panel/m_FirstLoginScreen/m_ExistingUserBtn\n" +
            "type UIRoot/Start_Panel/m_LoginPanel/m_UserNameInput form@example.com\ntype UIRoot/Start_Panel/m_LoginPanel/m_PasswordInput secret1\n" +
            "click UIRoot/Start_Panel/m_LoginPanel/m_StartBtn\nwait 30");
        Assert.Contains("Bring In: ServerList_Dlg", output);
    }

    [Fact]
    public void AFormLoginWithoutSavedSettingsLeavesNoPasswordInThePrefs()
    {
        // A fresh prefs file, which the test reads back after login to see what the client saved.
        string prefs = GameRun.NewPrefs();
        m_Server.Play(Register("nosave@example.com"));
        string output = m_Server.Play("click UIRoot/Start_Panel/m_StartUpBtn\nclick UIRoot/Start_Panel/m_FirstLoginScreen/m_ExistingUserBtn\n" +
            "type UIRoot/Start_Panel/m_LoginPanel/m_UserNameInput nosave@example.com\ntype UIRoot/Start_Panel/m_LoginPanel/m_PasswordInput secret1\n" +
            "click UIRoot/Start_Panel/m_LoginPanel/m_SaveSetting\nclick UIRoot/Start_Panel/m_LoginPanel/m_StartBtn\nwait 30\n" +
            "click UIRoot/ServerList_Dlg/m_Grid/Item099/m_SelectBtn\ntype UIRoot/FirstLogin_Panel/m_Input Nolan\nclick UIRoot/FirstLogin_Panel/m_SendBtn\nwait 60", prefs);
        Assert.Contains("On_UserLoginOK", output);
        // The prefs file holds one tab-separated key, type and value per entry. The test requires
        // the user name to be stored there and the password to appear nowhere in the file.
        Assert.Contains("KGUserName\tstring\tnosave@example.com", System.IO.File.ReadAllText(prefs));
        Assert.DoesNotContain("secret1", System.IO.File.ReadAllText(prefs));
    }

    [Fact]
    public void AnAccountPlayerContinuesAsThemselves()
    {
        string prefs = GameRun.NewPrefs();
        m_Server.Play(Register("cont@example.com") + "click UIRoot/ServerList_Dlg/m_Grid/Item099/m_SelectBtn\n" +
            "type UIRoot/FirstLogin_Panel/m_Input Conrad\nclick UIRoot/FirstLogin_Panel/m_SendBtn\nwait 60\n" +
            "click UIRoot/GameUI(Clone)/m_AutoBtn/m_Btn\nwait 2100", prefs);
        string output = m_Server.Play(GameRun.LogBackIn + "show", prefs);
        Assert.Contains("UIRoot/TopUI_Dlg/m_Username: label \"Conrad\"", output);

        // A recent server that the list no longer names leaves the choice to the player.
        System.IO.File.WriteAllText(prefs, System.IO.File.ReadAllText(prefs).Replace("kRecentServerID\tstring\t1", "kRecentServerID\tstring\t7"));
        output = m_Server.Play("click UIRoot/Start_Panel/m_StartUpBtn\nclick UIRoot/Start_Panel/m_StartContinue/m_ContinueObj/m_ContinueBtn\nshow", prefs);
        Assert.Contains("UIRoot/ServerList_Dlg/m_Grid/Item099/m_SelectBtn: button", output);
    }

    [Fact]
    public void AGuestChoosesTheServerAndIsAskedForANickname()
    {
        string output = m_Server.Play(GuestToNickname + "show");
        Assert.Contains("Bring In: ServerList_Dlg", output);
        Assert.Contains("UIRoot/FirstLogin_Panel/m_SendBtn: button", output);
    }

    [Fact]
    public void ANewCharacterLogsInAndStartsTheTutorialBattle()
    {
        // A nickname sent from the first-login panel creates the character, logs it in and loads
        // the battle scene, with no other input needed.
        string output = m_Server.Play(GuestToNickname +
            "type UIRoot/FirstLogin_Panel/m_Input Tester\n" +
            "click UIRoot/FirstLogin_Panel/m_SendBtn\nwait 60");
        Assert.Contains("On_UserCreateAccountResult, eSuccess", output);
        Assert.Contains("On_UserLoginOK", output);
        Assert.Contains("Scene Menu_Battle", output);
    }
}
