using System.Collections.Generic;

/// <summary>
/// One row of Expedition.Guildreward: a guild expedition task. Columns: 0 Id, 1 Star,
/// 2 lastTime (seconds it takes), 3 NeedNum (members needed), 4 ResetCost, 5 GrewardID (the
/// guild's reward) and 6 PrewardID (each player's), both "itemID:count;itemID:count".
/// </summary>
public class ExpeditionGuildRewardData
{
    public ExpeditionGuildRewardData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        Star = int.Parse(itemInfoList[1]);
        lastTime = int.Parse(itemInfoList[2]);
        NeedNum = int.Parse(itemInfoList[3]);
        ResetCost = int.Parse(itemInfoList[4]);
        GrewardID = ParseList(itemInfoList[5]);
        PrewardID = ParseList(itemInfoList[6]);
    }

    static List<int[]> ParseList(string cell)
    {
        List<int[]> list = new List<int[]>();
        foreach (string entry in cell.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            string[] fields = entry.Split(':');
            list.Add(new int[] { int.Parse(fields[0]), int.Parse(fields[1]) });
        }
        return list;
    }

    public int Id { get; private set; }

    public int Star { get; private set; }

    public int lastTime { get; private set; }

    public int NeedNum { get; private set; }

    public int ResetCost { get; private set; }

    /// <summary>
    /// Entries are [itemID, count].
    /// </summary>
    public List<int[]> GrewardID { get; private set; }

    /// <summary>
    /// Entries are [itemID, count].
    /// </summary>
    public List<int[]> PrewardID { get; private set; }
}
