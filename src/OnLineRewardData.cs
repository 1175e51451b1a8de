/// <summary>
/// One row of OnlineReward.reward. Column 0 is the reward's Id; the client reads nothing else.
/// </summary>
public class OnLineRewardData
{
    public OnLineRewardData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
    }

    public int Id { get; private set; }
}
