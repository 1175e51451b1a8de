/*
 * Plays the expedition screens as players made through NewPlayer. The PlayerPrefs path that
 * NewPlayer returns is passed to every Play, so each run logs back in as that player. Between
 * runs, time is moved forward by fetching the test_time.php page through Web, so a task started in
 * one run has finished by the next. The first test chains four tasks across several runs to count
 * stars up to the week's reward. The second test spends gold on rerolls until the gold runs out.
 */
using System.Net.Http;
using Xunit;

/// <summary>
/// Expeditions: the three-star task (one card of each type) taken with the cards the Auto button
/// picks, collected once it has run (time passes through test_time.php, the server stand-in's page
/// for tests), the day's star reward it earns and, four tasks on, the week's; a task rerolled for gold.
/// </summary>
public class ExpeditionTests : IClassFixture<ServerProcess>
{
    private const string ToExpeditions = "click UIRoot/TopUI_Dlg/m_PvpBtn\nclick UIRoot/PVPStart_Panel/m_ExpeditionBtn\n";
    private const string ThreeStars = "UIRoot/Expedition_Panel/m_UnFinishGrid/__star03/";
    /// <summary>
    /// Take starts the three-star task, lets the Auto button fill its cards and confirms. Collect
    /// opens the finished list, claims the reward, closes the result and returns to the unfinished
    /// list, so that Take can follow it in the same run.
    /// </summary>
    private const string Take = "click " + ThreeStars + "m_StartBtn\nclick UIRoot/ExpeditionDetailInfo_Panel/m_AutoBtn\n" +
        "click UIRoot/ExpeditionDetailInfo_Panel/m_StartBtn\nclick UIRoot/PopupS_Dlg/m_OkBtn\n";
    private const string Collect = "click UIRoot/Expedition_Panel/m_FinishedBtn\nclick UIRoot/Expedition_Panel/m_FinishedGrid/m_FinishPrefab(Clone)/m_ReceiveBtn\n" +
        "click UIRoot/ExpeditionSubResult_Dlg/m_CloseBtn\nclick UIRoot/Expedition_Panel/m_UnFinishBtn\n";
    private const string WeekReward = "click UIRoot/Expedition_Panel/m_BigRewardBtn\nshow\n";
    private const string Popup = "UIRoot/PopupS_Dlg/m_ContentText: label ";

    private readonly ServerProcess m_Server;

    public ExpeditionTests(ServerProcess server)
    {
        m_Server = server;
    }

    private string Web(string page)
    {
        using (HttpClient web = new HttpClient())
        {
            // Blocks on the asynchronous request through Result and returns the page body, which
            // the tests compare with "success". A new HttpClient is made and disposed for each
            // call.
            return web.GetStringAsync("http://127.0.0.1:" + m_Server.WebPort + "/" + page).Result;
        }
    }

    [Fact]
    public void ATaskTakenWithOneCardOfEachTypeIsCollectedForItsRewardAndStars()
    {
        string prefs = m_Server.NewPlayer("Edvard", "level=20");
        string output = m_Server.Play(GameRun.LogBackIn + ToExpeditions + "show\nclick " + ThreeStars + "m_StartBtn\n" +
            "click UIRoot/ExpeditionDetailInfo_Panel/m_AutoBtn\nshow\nclick UIRoot/ExpeditionDetailInfo_Panel/m_StartBtn\n" +
            "click UIRoot/PopupS_Dlg/m_OkBtn\nclick UIRoot/Expedition_Panel/m_OnGoingBtn\nshow\nclick UIRoot/Expedition_Panel/m_SmallRewardBtn\nshow", prefs);
        Assert.Contains(ThreeStars + "m_ExpeditionName: label \"Dragon Rumour\"", output);
        Assert.Contains(ThreeStars + "m_Elements/2: sprite \"liliang\"", output);
        Assert.Contains("UIRoot/ExpeditionDetailInfo_Panel/m_ChooseList/0/m_CardHolder/m_Holder/Card(Clone)/m_NameLab: label \"[FFFFFF]Mage[-]\"", output);
        Assert.Contains("UIRoot/ExpeditionDetailInfo_Panel/m_ChooseList/2/m_ElementLable: label \"Power\"", output);
        // The remaining time keeps ticking, so the label is matched only up to its tens of seconds
        // and without its closing quote.
        Assert.Contains("UIRoot/ExpeditionDetailInfo_Panel/m_FinishedInLabe: label \"Finish in01 03:27:5", output);
        Assert.Contains("On_AcceptExpeditionResult:Done.", output);
        Assert.Contains("UIRoot/Expedition_Panel/m_ExpeditionOnGoingNumLabParent/m_ExpeditionOnGoingNumLab: label \"1\"", output);
        Assert.Contains("/m_CardList/2/m_Holder/Card(Clone)/m_NameLab: label \"[FFFFFF]Swordsman[-]\"", output);
        // Claiming the day's reward before any task has been collected is refused.
        Assert.Contains(Popup + "\"Cannot expedition receive reward\"", output);

        // Four hours on, the task taken in the run above has finished and can be collected.
        Assert.Equal("success", Web("test_time.php?nickname=Edvard&hours=4"));
        output = m_Server.Play(GameRun.LogBackIn + ToExpeditions + "click UIRoot/Expedition_Panel/m_FinishedBtn\nshow\n" +
            "click UIRoot/Expedition_Panel/m_FinishedGrid/m_FinishPrefab(Clone)/m_ReceiveBtn\nshow\n" +
            "click UIRoot/ExpeditionSubResult_Dlg/m_CloseBtn\nclick UIRoot/Expedition_Panel/m_SmallRewardBtn\nshow\n" +
            "click UIRoot/ExpeditionReward_Dlg/m_CloseBtn\nclick UIRoot/Expedition_Panel/m_UnFinishBtn\n" + Take, prefs);
        Assert.Contains("UIRoot/Expedition_Panel/m_ExpeditionFinishedNumLabParent/m_ExpeditionFinishedNumLab: label \"1\"", output);
        Assert.Contains("On_SubmitExpeditionResult:0", output);
        Assert.Contains("On_UpdateMoneyInfo 500 20", output);
        Assert.Contains("Bring In: ExpeditionSubResult_Dlg", output);
        Assert.Contains("UIRoot/Expedition_Panel/m_SmallRewardNum: label \"3/3 [Xing]\"", output);
        Assert.Contains("On_GetExpeditionRewardResult:Done.", output);
        // The first money figure rises from 500 to 3500 when the day's star reward is taken, a
        // gain of 3000.
        Assert.Contains("On_UpdateMoneyInfo 3500 20", output);
        Assert.Contains("Bring In: ExpeditionReward_Dlg", output);
        Assert.Contains("UIRoot/ExpeditionReward_Dlg/m_TitleTips: label \"Collect up to 20 stars this week for the week's rewards.\"", output);

        // Three more tasks make 12 stars: the week's dialog shows the 10-star row (Big EXP Card x2), which OK gives; then the 20-star row.
        for (int task = 0; task < 3; task++)
        {
            // Each pass moves time on, so the task taken in the previous run can be collected.
            // Passes 0 and 1 each collect one task and take another. Pass 2 collects the fourth
            // task, reaching 4 × 3 = 12 stars; it then opens the week's reward, takes the 10-star
            // row with OK and reopens the dialog. Only the last pass's output is kept for the
            // asserts below.
            Assert.Equal("success", Web("test_time.php?nickname=Edvard&hours=4"));
            output = m_Server.Play(GameRun.LogBackIn + ToExpeditions + Collect + (task < 2 ? Take : WeekReward +
                "click UIRoot/ExpeditionReward_Dlg/m_OkBtn\nwait 60\nclick UIRoot/PopupS_Dlg/m_OkBtn\nwait 60\n" + WeekReward), prefs);
        }
        // "x2" is the 10-star row shown before OK is pressed; "x50" is the 20-star row shown after
        // the dialog is reopened.
        Assert.Contains("UIRoot/ExpeditionReward_Dlg/m_bagItemList/0/m_NumLabel: label \"x2\"", output);
        Assert.Contains("On_NotifyItemUpdate 40002 BagID:3,2", output);
        Assert.Contains("UIRoot/ExpeditionReward_Dlg/m_bagItemList/0/m_NumLabel: label \"x50\"", output);
    }

    [Fact]
    public void ATaskIsRerolledForGoldWhileTheGoldLasts()
    {
        // 30 gold pays for exactly one reroll at the price of 30 named in the tip.
        string prefs = m_Server.NewPlayer("Eskil", "level=20&gold=30");
        string reset = "click " + ThreeStars + "m_ResetBtn\nshow\nclick UIRoot/Popup_Dlg/m_OkBtn\nshow\nclick UIRoot/PopupS_Dlg/m_OkBtn\n";
        // The same reset commands are played twice: the first reroll leaves 0 gold, so the second
        // one gets the not-enough-gold popup.
        string output = m_Server.Play(GameRun.LogBackIn + ToExpeditions + reset + reset, prefs);
        Assert.Contains("UIRoot/Popup_Dlg/m_ContentText: label \"Expedition rest task tips 30\"", output);
        Assert.Contains("On_UpdateMoneyInfo 500 0", output);
        Assert.Contains("On_ResetExpeditionResult:Done.", output);
        Assert.Contains(Popup + "\"Not enough gold.\"", output);
    }
}
