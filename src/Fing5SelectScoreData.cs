/// <summary>
/// One row of Fight5.SelectScore: 0 ID, 1 Score (a base score the player can start a run with).
/// </summary>
public class Fing5SelectScoreData
{
    public Fing5SelectScoreData(string[] itemInfoList)
    {
        ID = int.Parse(itemInfoList[0]);
        Score = int.Parse(itemInfoList[1]);
    }

    public int ID { get; private set; }

    public int Score { get; private set; }
}
