/*
 * Exercises friend requests, friend lists, energy gifts, chat and invites between several players
 * on one shared server, by running scripted client sessions and checking their text output. Each
 * player's session is tied to a prefs value from GameRun.NewPrefs: the first Play with ToHome
 * creates the player, and later Play calls with the same prefs and LogBackIn resume as that
 * player. Ask and MakeFriends chain these sessions so that a test starts from a pending request or
 * an accepted friendship. The popup prefix and LastScreen narrow the assertions to messages and to
 * the final screen dump.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Friends (requests, the lists, energy) and chat, between players of one server.</summary>
public class SocialTests : IClassFixture<ServerProcess>
{
    /// <summary>
    /// Both scripts open the social screen first and then choose the friends tab or the requests
    /// tab.
    /// </summary>
    private const string Friends = "click UIRoot/TopUI_Dlg/m_SocialBtn\nclick UIRoot/HomeFriend_Panel/m_FriendBtn\n";
    private const string Requests = "click UIRoot/TopUI_Dlg/m_SocialBtn\nclick UIRoot/HomeFriend_Panel/m_ApplyBtn\n";
    /// <summary>
    /// Prefix of a short popup's message line; assertions append the quoted text.
    /// </summary>
    private const string Popup = "UIRoot/PopupS_Dlg/m_ContentText: label ";

    private readonly ServerProcess m_Server;

    public SocialTests(ServerProcess server)
    {
        m_Server = server;
    }

    /// <summary>The last screen shown in the main menu.</summary>
    private static string LastScreen(string output)
    {
        // Cuts the output at the last dump that contains the chat show button, so earlier screens
        // are ignored; if no such line exists, LastIndexOf returns -1 and Substring throws
        // ArgumentOutOfRangeException.
        return output.Substring(output.LastIndexOf("UIRoot/TopUI_Dlg/TopChat/m_ShowBtn"));
    }

    private static string Search(string nickname)
    {
        // Opens the add-friend dialog, types the nickname and runs the search; the trailing
        // newline lets more steps follow.
        return "click UIRoot/TopUI_Dlg/m_SocialBtn\nclick UIRoot/HomeFriend_Panel/m_SearchBtn\n" +
            "type UIRoot/AddFriend_Dlg/m_InputName " + nickname + "\nclick UIRoot/AddFriend_Dlg/m_SearchBtn\n";
    }

    /// <summary>New players a and b; b finds a and asks to be friends.</summary>
    private void Ask(string a, string aPrefs, string b, string bPrefs)
    {
        // Player a is created first so that b's search can find it.
        m_Server.Play(GameRun.ToHome(a), aPrefs);
        string output = m_Server.Play(GameRun.ToHome(b) + Search(a) + "show\nclick UIRoot/AddFriend_Dlg/m_Grid/Item000/m_AddBtn\nshow", bPrefs);
        Assert.Contains("UIRoot/AddFriend_Dlg/m_Grid/Item000/m_NameText: label \"" + a + "\"", output);
        Assert.Contains(Popup + "\"Friend request sent.\"", output);
    }

    private void MakeFriends(string a, string aPrefs, string b, string bPrefs)
    {
        Ask(a, aPrefs, b, bPrefs);
        // Player a logs back in and accepts the first pending request, which Ask has just created
        // from b.
        Assert.Contains("On_AcceptFriendResult eSuccess", m_Server.Play(GameRun.LogBackIn + Requests + "click UIRoot/HomeFriend_Panel/m_ApplyObj/m_Grid/Item000/m_AcceptBtn", aPrefs));
    }

    [Fact]
    public void AnAcceptedRequestMakesBothFriends()
    {
        string anna = GameRun.NewPrefs();
        string benno = GameRun.NewPrefs();
        Ask("Anna", anna, "Benno", benno);
        string output = m_Server.Play(GameRun.LogBackIn + Requests + "show\nclick UIRoot/HomeFriend_Panel/m_ApplyObj/m_Grid/Item000/m_AcceptBtn\nshow", anna);
        Assert.Contains("UIRoot/HomeFriend_Panel/m_ApplyObj/m_Grid/Item000/m_NameText: label \"Benno\"", output);
        // After accepting, a has one friend out of a limit of 20.
        Assert.Contains("UIRoot/HomeFriend_Panel/m_FriendNumInfo: label \"1/20\"", output);
        output = m_Server.Play(GameRun.LogBackIn + Friends + "show", benno);
        Assert.Contains("UIRoot/HomeFriend_Panel/m_FriendObj/m_Grid/Item000/m_NameText: label \"Anna\"", output);
    }

    [Fact]
    public void ARefusedRequestIsGone()
    {
        string cleo = GameRun.NewPrefs();
        Ask("Cleo", cleo, "Dora", GameRun.NewPrefs());
        string output = m_Server.Play(GameRun.LogBackIn + Requests + "click UIRoot/HomeFriend_Panel/m_ApplyObj/m_Grid/Item000/m_RefuseBtn\nshow", cleo);
        Assert.Contains("On_RefuseFriendResult eSuccess", output);
        Assert.DoesNotContain("m_ApplyObj/m_Grid/Item000", LastScreen(output));
    }

    [Fact]
    public void ADeletedFriendLeavesBothLists()
    {
        string emil = GameRun.NewPrefs();
        string finn = GameRun.NewPrefs();
        MakeFriends("Emil", emil, "Finn", finn);
        string output = m_Server.Play(GameRun.LogBackIn + Friends + "click UIRoot/HomeFriend_Panel/m_FriendObj/m_Grid/Item000/m_DeleteBtn\n" +
            "click UIRoot/Popup_Dlg/m_OkBtn\nshow", emil);
        Assert.Contains("On_DeleteFriendResult eSuccess", output);
        Assert.Contains("UIRoot/HomeFriend_Panel/m_FriendNumInfo: label \"0/20\"", output);
        // The removed friend's own list also shows 0 of 20 when that player logs back in.
        Assert.Contains("UIRoot/HomeFriend_Panel/m_FriendNumInfo: label \"0/20\"", m_Server.Play(GameRun.LogBackIn + Friends + "show", finn));
    }

    [Fact]
    public void EnergyFromAFriendIsSentOnceADayAndTaken()
    {
        string gina = GameRun.NewPrefs();
        string hugo = GameRun.NewPrefs();
        MakeFriends("Gina", gina, "Hugo", hugo);
        // Send-all is pressed twice in one session: the first press sends energy, and the second
        // is refused for the rest of the day.
        string output = m_Server.Play(GameRun.LogBackIn + Friends + "click UIRoot/HomeFriend_Panel/m_FriendObj/m_SendAllBtn\nshow\n" +
            "click UIRoot/HomeFriend_Panel/m_FriendObj/m_SendAllBtn\nshow", gina);
        Assert.Contains(Popup + "\"Done.\"", output);
        Assert.Contains(Popup + "\"You have sent energy to every friend today.\"", output);
        output = m_Server.Play(GameRun.LogBackIn + Friends + "show\nclick UIRoot/HomeFriend_Panel/m_FriendObj/m_GetAllBtn\nshow", hugo);
        // Collects every energy value shown. The first is read before taking and the last after,
        // so one friend's gift adds 5; a count of 30 would become 35.
        MatchCollection energy = Regex.Matches(output, "m_Energy: label \"(\\d+)/");
        Assert.Equal(int.Parse(energy[0].Groups[1].Value) + 5, int.Parse(energy[energy.Count - 1].Groups[1].Value));
        Assert.Contains("UIRoot/HomeFriend_Panel/m_FriendObj/m_GetAllBtn: button disabled", LastScreen(output));
    }

    [Fact]
    public void RequestsThatCannotBeMadeAreRefused()
    {
        // Searching for an unknown name fails, and searching for one's own name finds the player
        // but adding is refused.
        string output = m_Server.Play(GameRun.ToHome("Ines") + Search("Nobody") + "show\n" +
            Search("Ines") + "click UIRoot/AddFriend_Dlg/m_Grid/Item000/m_AddBtn\nshow");
        Assert.Contains(Popup + "\"No player has that name.\"", output);
        Assert.Contains(Popup + "\"You can't add yourself.\"", output);
    }

    [Fact]
    public void AWorldLineComesBackToItsSender()
    {
        string output = m_Server.Play(GameRun.ToHome("Jana") + "click UIRoot/TopUI_Dlg/TopChat/m_ShowBtn\n" +
            "type UIRoot/Chat_Dlg/m_Input Hello all\nclick UIRoot/Chat_Dlg/m_SubmitBtn\nshow");
        Assert.Contains("UIRoot/Chat_Dlg/m_ContTable/Item001/m_ContText: label \"[ Jana ]: Hello all\"", output);
        Assert.Contains("UIRoot/TopUI_Dlg/TopChat/m_ContText: label \"[ Jana ]: Hello all\"", output);
    }

    [Fact]
    public void APrivateLineNeedsItsReceiverOnline()
    {
        // The receiver's session is over before the sender's run, so the private line finds the
        // receiver offline.
        m_Server.Play(GameRun.ToHome("Karl"));
        string output = m_Server.Play(GameRun.ToHome("Lena") + "click UIRoot/TopUI_Dlg/TopChat/m_ShowBtn\n" +
            "click UIRoot/Chat_Dlg/m_PrivateBtn\ntype UIRoot/Chat_Dlg/m_Input /Karl:hi\nclick UIRoot/Chat_Dlg/m_SubmitBtn\nshow\n" +
            "type UIRoot/Chat_Dlg/m_Input /Nobody:hi\nclick UIRoot/Chat_Dlg/m_SubmitBtn\nshow");
        Assert.Contains(Popup + "\"That player is offline.\"", output);
        Assert.Contains(Popup + "\"No player has that name.\"", output);
        // After both failed sends, the world tab's checkbox is still off because the private tab
        // was selected.
        Assert.Contains("UIRoot/Chat_Dlg/m_WorldBtn: button, checkbox off", output);
    }

    [Fact]
    public void InvitesGoOutByMailAndTextAndTheInvitedEntersTheInvitersName()
    {
        const string Invite = "UIRoot/HomeFriend_Panel/m_FriendInvitePanel/m_PanelObj01/";
        string mila = GameRun.NewPrefs();
        string output = m_Server.Play(GameRun.ToHome("Mila") + "click UIRoot/TopUI_Dlg/m_SocialBtn\n" +
            "click " + Invite + "m_InviteBtn\nshow\nclick UIRoot/HomeFriend_Panel/m_BackBtn\n" +
            "click " + Invite + "m_EmailBtn\nclick " + Invite + "m_MessageBtn\nshow", mila);
        // The invite code's page hides the invite buttons until Back.
        Assert.DoesNotContain(Invite, output.Substring(0, output.IndexOf("Application.OpenURL mailto")));
        // The invite rewards: the first of the chain, none reached yet.
        Assert.Contains(Invite + "m_Grid/4/m_AchievementStateLabel: label \"0/1\"", output);
        // The mail link has an empty recipient, and the text message body begins with the
        // inviter's nickname.
        Assert.Contains("Application.OpenURL mailto:?subject=", output);
        Assert.Contains("Application.OpenURL sms:?body=Mila", output);

        // A code nobody has is refused and the nickname can be sent again; the inviter's name leads on to the tutorial.
        const string Send = "click UIRoot/FirstLogin_Panel/m_SendBtn\n";
        const string Code = "type UIRoot/FirstLogin_Panel/m_InputInviteFriend ";
        // Replace puts a wrong code, the popup's dismissal and the inviter's nickname in lower
        // case in front of the send click in ToHome's first-login script, so the invited player
        // tries twice before the tutorial begins.
        output = m_Server.Play(GameRun.ToHome("Nils").Replace(Send, Code + "Nobody\n" + Send + "show\nclick UIRoot/PopupS_Dlg/m_OkBtn\n" +
            Code + "mila\n" + Send) + "click UIRoot/TopUI_Dlg/m_SocialBtn\nshow");
        Assert.Contains(Popup + "\"Not exist\"", output);
        // With carriage returns removed, the newline shows the send button is still enabled after
        // the refusal.
        Assert.Contains("UIRoot/FirstLogin_Panel/m_SendBtn: button\n", output.Replace("\r", ""));
        Assert.Contains("Scene Menu_Battle", output);
        Assert.Contains(Invite + "m_InviteBtn/m_InviteBtnText: label \"Invite rewards\"", output);

        // Nils counts toward Mila's invite rewards: the first is claimed once, the row goes on to the next.
        output = m_Server.Play(GameRun.LogBackIn + "click UIRoot/TopUI_Dlg/m_SocialBtn\nshow\nclick " + Invite + "m_Grid/4/m_Reward/m_GetGift\nwait 60\nshow", mila);
        Assert.Contains(Invite + "m_Grid/4/m_AchievementStateLabel: label \"1/1\"", output);
        // Claiming the first reward shows 1/1 and a gold balance of 20, and after that the row
        // moves on to the next goal at 1/3.
        Assert.Contains("UIRoot/TopUI_Dlg/m_Gold: label \"20\"", output);
        Assert.Contains(Invite + "m_Grid/4/m_AchievementStateLabel: label \"1/3\"", output);
    }
}
