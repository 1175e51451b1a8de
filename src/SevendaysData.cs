using System.Collections.Generic;

/// <summary>
/// One row of Sevendays.Sheet1: one day of the new-player week. Columns: 0 ID (the day),
/// 1 Rechange (gold to buy that day for the recharge reward), 2 RechangeReward, 3 AllDailyReward,
/// 4 HalfPrice, 5 Special1, and the optional 6 Special2 (the mission types of the day's two special
/// missions). A reward list is "itemID:count;itemID:count"; AllDailyReward is several such lists,
/// each after its key: "1=itemID:count;itemID:count|2=itemID:count"; HalfPrice is
/// "itemID:count:price:buyLimit;...".
/// </summary>
public class SevendaysData
{
    public SevendaysData(string[] itemInfoList)
    {
        ID = int.Parse(itemInfoList[0]);
        Rechange = int.Parse(itemInfoList[1]);
        RechangeReward = ParseList(itemInfoList[2]);
        AllDailyReward = new Dictionary<int, List<int[]>>();
        foreach (string part in itemInfoList[3].Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            string[] keyAndList = part.Split('=');
            AllDailyReward.Add(int.Parse(keyAndList[0]), ParseList(keyAndList[1]));
        }
        HalfPrice = ParseList(itemInfoList[4]);
        Special1 = int.Parse(itemInfoList[5]);
        Special2 = itemInfoList.Length > 6 && itemInfoList[6].Length > 0 ? int.Parse(itemInfoList[6]) : 0;
    }

    static List<int[]> ParseList(string cell)
    {
        List<int[]> list = new List<int[]>();
        foreach (string entry in cell.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            string[] fields = entry.Split(':');
            int[] values = new int[fields.Length];
            for (int i = 0; i < fields.Length; ++i)
            {
                values[i] = int.Parse(fields[i]);
            }
            list.Add(values);
        }
        return list;
    }

    public int ID { get; private set; }

    public int Rechange { get; private set; }

    /// <summary>
    /// Entries are [itemID, count].
    /// </summary>
    public List<int[]> RechangeReward { get; private set; }

    public Dictionary<int, List<int[]>> AllDailyReward { get; private set; }

    /// <summary>
    /// Entries are [itemID, count, price, buyLimit].
    /// </summary>
    public List<int[]> HalfPrice { get; private set; }

    public int Special1 { get; private set; }

    public int Special2 { get; private set; }
}
