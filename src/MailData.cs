/// <summary>
/// One row of mail.Sheet1: a system mail template. Columns: 0 Type, 1 Title, 2 Content (a format
/// string with Num placeholders), 3 Num, 4 p (comma-separated, one per placeholder: how to fill it,
/// 1 plain value, 2 map name, 3 card name, 4 equipment name, 5 item name, 6 raid boss name; empty
/// when Num is 0).
/// </summary>
public class MailData
{
    public MailData(string[] itemInfoList)
    {
        Type = int.Parse(itemInfoList[0]);
        Title = itemInfoList[1];
        Content = itemInfoList[2];
        Num = int.Parse(itemInfoList[3]);
        if (itemInfoList.Length > 4 && itemInfoList[4].Length > 0)
        {
            string[] parts = itemInfoList[4].Split(',');
            p = new int[parts.Length];
            for (int i = 0; i < parts.Length; ++i)
            {
                p[i] = int.Parse(parts[i]);
            }
        }
    }

    public int Type { get; private set; }

    public string Title { get; private set; }

    public string Content { get; private set; }

    public int Num { get; private set; }

    /// <summary>
    /// Null when the row gives none.
    /// </summary>
    public int[] p { get; private set; }
}
