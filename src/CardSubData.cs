/// <summary>
/// Holds one card row with its id, appearance flag, class and rating. IsAppear is true only when
/// column 1 parses to exactly 1, and any non-numeric column throws.
/// </summary>
public class CardSubData
{
    public CardSubData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        IsAppear = int.Parse(itemInfoList[1]) == 1;
        Class=int.Parse(itemInfoList[2]);
        
        Rating=int.Parse(itemInfoList[3]);
    }

    public int Id { get; private set; }

    public bool IsAppear { get; private set; }

    public int Class { get; private set; }

    public int Rating { get; private set; }
}
