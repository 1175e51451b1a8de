/// <summary>
/// One row of Expedition.Reward: an expedition task. Columns: 0 ID, 1 Star (difficulty),
/// 2 EName, 3 Des (may name the player), 4 RewardID, 5 RewardNum, 6 LastTime (seconds it takes),
/// 7 AddExp (replaced by Expedition.mission's exp for the task's star when that table has one).
/// </summary>
public class ExpeditionData
{
    public ExpeditionData(string[] itemInfoList)
    {
        ID = int.Parse(itemInfoList[0]);
        Star = int.Parse(itemInfoList[1]);
        EName = itemInfoList[2];
        Des = itemInfoList[3];
        RewardID = int.Parse(itemInfoList[4]);
        RewardNum = int.Parse(itemInfoList[5]);
        LastTime = int.Parse(itemInfoList[6]);
        AddExp = int.Parse(itemInfoList[7]);
    }

    public int ID { get; private set; }

    public int Star { get; private set; }

    public string EName { get; private set; }

    public string Des { get; private set; }

    public int RewardID { get; private set; }

    public int RewardNum { get; private set; }

    public int LastTime { get; private set; }

    public int AddExp { get; private set; }

    public void UdpateExp(int exp)
    {
        AddExp = exp;
    }
}
