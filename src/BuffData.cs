/// <summary>
/// Holds a buff's id, icon name and description from row columns 0, 3 and 2. A non-numeric id
/// throws.
/// </summary>
public class BuffData
{
    public BuffData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        IconName = itemInfoList[3];
        Desc = itemInfoList[2];
    }

    public int Id { get; private set; }

    public string IconName { get; private set; }

    public string Desc { get; private set; }
}
