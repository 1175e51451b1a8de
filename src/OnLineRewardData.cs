/// <summary>
/// One row of OnlineReward.reward: 0 Id, 1 Minutes (online time it needs), 2 RewardID (item),
/// 3 RewardNum.
/// </summary>
public class OnLineRewardData
{
    public OnLineRewardData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        Minutes = int.Parse(itemInfoList[1]);
        RewardID = int.Parse(itemInfoList[2]);
        RewardNum = int.Parse(itemInfoList[3]);
    }

    public int Id { get; private set; }

    public int Minutes { get; private set; }

    public int RewardID { get; private set; }

    public int RewardNum { get; private set; }
}
