using System.Collections.Generic;

/// <summary>
/// One story scene from story.Text. Columns: 0 story ID, 1 a line of the scene
/// ("speaker:picture:position:text"), 2 the scene number; DataManager adds the later lines of the
/// same scene to Content.
/// </summary>
public class StoryData
{
    public StoryData(string[] itemInfoList)
    {
        Content = new List<string>();
        Content.Add(itemInfoList[1]);
    }

    public List<string> Content { get; private set; }
}
