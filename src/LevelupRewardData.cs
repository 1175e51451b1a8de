/// <summary>
/// One row of levelupReward.reward. Column 0 is the player Level the reward is for; the client
/// reads nothing else.
/// </summary>
public class LevelupRewardData
{
    public LevelupRewardData(string[] itemInfoList)
    {
        Level = int.Parse(itemInfoList[0]);
    }

    public int Level { get; private set; }
}
