/// <summary>
/// The guided tutorial: which tutorial dialog is open (StateFlag) and the tutorials' story text.
/// The client carries no tutorial step data, so no tutorial starts: StartTutorial and
/// StartClientTutorial report false and StateFlag stays Tutorial_Dlg_None.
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
