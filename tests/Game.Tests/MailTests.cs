/*
 * Players made on the shared server mail each other through the home mail dialogs, a system mail
 * is put in through the server's web port, and the send form's checks are tried. A receiver's
 * prefs file is kept from its first run so that a later run logs back in as that player and sees
 * what arrived meanwhile.
 */
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

/// <summary>Mail: between players, and a system mail's items.</summary>
public class MailTests : IClassFixture<ServerProcess>
{
    private const string Popup = "UIRoot/PopupS_Dlg/m_ContentText: label ";

    private readonly ServerProcess m_Server;

    public MailTests(ServerProcess server)
    {
        m_Server = server;
    }

    /// <summary>
    /// Expects the home panel on screen; it writes, sends and confirms the send popup, and both the
    /// name and the text must fit on one command line.
    /// </summary>
    private static string Write(string to, string text)
    {
        return "click UIRoot/Home_Panel/m_MailBtn\nclick UIRoot/HomeMail_Dlg/m_WriteBtn\n" +
            "type UIRoot/MailSend_Dlg/m_NameinputParent/m_Nameinput " + to + "\n" +
            "type UIRoot/MailSend_Dlg/m_ContentInput " + text + "\nclick UIRoot/MailSend_Dlg/m_SendBtn\nclick UIRoot/Popup_Dlg/m_OkBtn\n";
    }

    [Fact]
    public void AMailIsReadAndDeletedByItsReceiver()
    {
        string mara = GameRun.NewPrefs();
        // Mara must exist before Nils can name her, so her first run comes first.
        m_Server.Play(GameRun.ToHome("Mara"), mara);
        string output = m_Server.Play(GameRun.ToHome("Nils") + Write("Mara", "See you at the arena"));
        Assert.Contains("Removing UI : MailSend_Dlg", output);
        output = m_Server.Play(GameRun.LogBackIn + "show\nclick UIRoot/Home_Panel/m_MailBtn\nclick UIRoot/HomeMail_Dlg/m_Grid/Item000/m_OpenBtn\nshow\n" +
            "click UIRoot/MailDetail_Dlg/m_DeleteBtn\nshow", mara);
        Assert.Contains("UIRoot/Home_Panel/m_MailBtn/MailNum/m_MailNumLabel: label \"1\"", output);
        Assert.Contains("UIRoot/MailDetail_Dlg/m_MailItem/m_SenderLabel: label \"Nils\"", output);
        Assert.Contains("UIRoot/MailDetail_Dlg/m_MailItem/m_ContentLabel: label \"See you at the arena\"", output);
        Assert.Contains("On_DeleteMailResultDone.", output);
        // Only the output after the last mail-list dump is searched, since earlier dumps still
        // held the mail; if no such dump appears, Substring throws and the test fails.
        Assert.DoesNotContain("HomeMail_Dlg/m_Grid/Item000", output.Substring(output.LastIndexOf("Bring In: HomeMail_Dlg")));
    }

    [Fact]
    public async Task ASystemMailsItemsAreTakenAndTheMailGoes()
    {
        string olga = GameRun.NewPrefs();
        m_Server.Play(GameRun.ToHome("Olga"), olga);
        using (HttpClient web = new HttpClient())
        {
            // The page must answer exactly "success" before the client logs back in to find the
            // mail.
            Assert.Equal("success", await web.GetStringAsync("http://127.0.0.1:" + m_Server.WebPort + "/test_mail.php?nickname=Olga&item=99999&count=300"));
        }
        string output = m_Server.Play(GameRun.LogBackIn + "click UIRoot/Home_Panel/m_MailBtn\nclick UIRoot/HomeMail_Dlg/m_Grid/Item000/m_OpenBtn\nshow\n" +
            "click UIRoot/MailDetail_Dlg/m_TakeBtn\nwait 60\nshow", olga);
        Assert.Contains("UIRoot/MailDetail_Dlg/m_MailItem/m_RewardItemList/0/m_NumLabel: label \"x300\"", output);
        Assert.Contains("UIRoot/MailDetail_Dlg/m_DeleteBtn: button disabled", output);
        // Matches come in output order, so the first coin label is from before taking and the last
        // from after: a label of 500 must become 800.
        MatchCollection coins = Regex.Matches(output, "m_Coin: label \"(\\d+)\"");
        Assert.Equal(int.Parse(coins[0].Groups[1].Value) + 300, int.Parse(coins[coins.Count - 1].Groups[1].Value));
        // Taking the items also deletes the mail.
        Assert.Contains("On_DeleteMailResultDone.", output);
    }

    [Fact]
    public void AMailNeedsANameOfAnotherPlayer()
    {
        // Three sends happen in one run: with no name, to an unknown name, and to the sender's own
        // name, each answered by its own popup.
        string output = m_Server.Play(GameRun.ToHome("Pavel") + "click UIRoot/Home_Panel/m_MailBtn\nclick UIRoot/HomeMail_Dlg/m_WriteBtn\n" +
            "click UIRoot/MailSend_Dlg/m_SendBtn\nshow\n" + Write("Nobody", "Hello") + "show\n" + Write("Pavel", "Hello") + "show");
        Assert.Contains(Popup + "\"Please enter a name.\"", output);
        Assert.Contains(Popup + "\"No player has that name.\"", output);
        Assert.Contains(Popup + "\"You can't mail yourself.\"", output);
    }
}
