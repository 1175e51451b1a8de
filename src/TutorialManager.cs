/// <summary>
/// The guided tutorial: which tutorial dialog is open (StateFlag), the tutorials' story text, and
/// the end of the first battle (tutorial state 0, played on map 10000), which moves the tutorial
/// state on and saves it on the server. The client carries no tutorial step data, so no guided
/// tutorial starts: StartTutorial and StartClientTutorial report false and StateFlag stays
/// Tutorial_Dlg_None.
/// </summary>
public class TutorialManager
{
    private static TutorialManager s_Instance;

    public static TutorialManager Instance
    {
        get
        {
            if (s_Instance == null)
                s_Instance = new TutorialManager();
            return s_Instance;
        }
    }

    /// <summary>
    /// The state after the new player's tutorials: the first battle (0) and the guided menus up to 3,
    /// which have no steps here. CardTool and Panel_Home take a state above 3 as done.
    /// </summary>
    private const int NEW_PLAYER_DONE = 4;

    /// <summary>A Tutorial_State_Type value: the tutorial dialog that is open.</summary>
    public int StateFlag = Tutorial_State_Type.Tutorial_Dlg_None;

    /// <summary>Starts the tutorial of a tutorial state at step; false when that state has no tutorial to run.</summary>
    public bool StartTutorial(int tutorialID, int step = 0)
    {
        return false;
    }

    /// <summary>Starts a tutorial that the client alone tracks, at step after delay seconds; false when it has no steps.</summary>
    public bool StartClientTutorial(int tutorialID, int step, float delay)
    {
        return false;
    }

    /// <summary>The first battle is over: the player goes on past the new player's tutorials, here and on the server.</summary>
    public void EndFirstBattle()
    {
        PlayerInfomation.Instance.SetTutorialState(NEW_PLAYER_DONE);
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SetPlayerTutorial(NEW_PLAYER_DONE));
        ChargeManager.Instance.PostMessage("tutor_end");
    }

    /// <summary>
    /// The story lines (Panel_Plot's "speaker:picture:position:text") of the story table entry id;
    /// empty when the table has none.
    /// </summary>
    public static string[] GetContent(int id)
    {
        StoryData story;
        if (DataManager.Instance.StoryData.TryGetValue(id, out story))
            return story.Content.ToArray();
        return new string[0];
    }
}
