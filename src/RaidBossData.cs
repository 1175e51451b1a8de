using System.Collections.Generic;

/// <summary>
/// One row of Raid.RaidBoss. Columns: 0 CardId (the raid boss), 1 DropItemList (comma-separated
/// item IDs the player can pick the reward from).
/// </summary>
public class RaidBossData
{
    public RaidBossData(string[] itemInfoList)
    {
        CardId = int.Parse(itemInfoList[0]);
        DropItemList = new List<int>();
        foreach (string id in itemInfoList[1].Split(','))
        {
            if (id.Length > 0)
            {
                DropItemList.Add(int.Parse(id));
            }
        }
    }

    public int CardId { get; private set; }

    public List<int> DropItemList { get; private set; }
}
