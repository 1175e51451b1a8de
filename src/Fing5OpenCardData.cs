/// <summary>
/// One row of Fight5.OpenCard: the gold the n-th look at an opponent's card costs. Columns: 0 ID
/// (n), 1 Gold.
/// </summary>
public class Fing5OpenCardData
{
    public Fing5OpenCardData(string[] itemInfoList)
    {
        ID = int.Parse(itemInfoList[0]);
        Gold = int.Parse(itemInfoList[1]);
    }

    public int ID { get; private set; }

    public int Gold { get; private set; }
}
