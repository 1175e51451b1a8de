using Xunit;

public class LoginTests : IClassFixture<ServerProcess>
{
    private readonly ServerProcess m_Server;

    public LoginTests(ServerProcess server)
    {
        m_Server = server;
    }

    private const string GuestToNickname =
        "click UIRoot/Start_Panel/m_StartUpBtn\n" +
        "click UIRoot/Start_Panel/m_FirstLoginScreen/m_GuestLoginBtn\n" +
        "click UIRoot/ServerList_Dlg/m_Grid/Item099/m_SelectBtn\n";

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
        string output = m_Server.Play(GuestToNickname +
            "type UIRoot/FirstLogin_Panel/m_Input Tester\n" +
            "click UIRoot/FirstLogin_Panel/m_SendBtn\nwait 60");
        Assert.Contains("On_UserCreateAccountResult, eSuccess", output);
        Assert.Contains("On_UserLoginOK", output);
        Assert.Contains("Scene Menu_Battle", output);
    }
}
