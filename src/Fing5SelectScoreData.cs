/// <summary>
/// One row of Fight5.SelectScore. Column 0 is the ID; the client reads nothing else.
/// </summary>
public class Fing5SelectScoreData
{
    public Fing5SelectScoreData(string[] itemInfoList)
    {
        ID = int.Parse(itemInfoList[0]);
    }

    public int ID { get; private set; }
}
