using System.Collections.Generic;

/// <summary>
/// One row of Gift.Sheet1: what a gift pack holds. Columns: 0 ID, 1 Content
/// ("itemID:count;itemID:count").
/// </summary>
public class GiftData
{
    public GiftData(string[] itemInfoList)
    {
        ID = int.Parse(itemInfoList[0]);
        Content = new List<int[]>();
        foreach (string entry in itemInfoList[1].Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            string[] fields = entry.Split(':');
            Content.Add(new int[] { int.Parse(fields[0]), int.Parse(fields[1]) });
        }
    }

    public int ID { get; private set; }

    /// <summary>
    /// Entries are [itemID, count].
    /// </summary>
    public List<int[]> Content { get; private set; }
}
