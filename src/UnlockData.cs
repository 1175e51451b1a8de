using System.Collections.Generic;

/// <summary>
/// One entry of unlock.Basic: what opens at a player level or on passing a map. Columns: 0 Id,
/// 1 a line of text, 2 TutorialId (0 for none); DataManager adds the text of later rows with the
/// same Id to Content.
/// </summary>
public class UnlockData
{
    public UnlockData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        Content = new List<string>();
        Content.Add(itemInfoList[1]);
        TutorialId = int.Parse(itemInfoList[2]);
    }

    public int Id { get; private set; }

    public List<string> Content { get; private set; }

    public int TutorialId { get; private set; }
}
