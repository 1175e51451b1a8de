using System.Collections.Generic;

/// <summary>
/// One row of Props.General: every item, cards and shards included. Columns: 0 Id, 1 Name,
/// 2 ItemType (1 card, 16 card shard, ...), 3 BundleName (icon), 4 MergeId (for a shard the card it
/// merges into, for a card its shard), 5 IntParam (the item's number, such as the EXP an EXP card gives or the gold a
/// gold item holds), 6 Introduction; the later columns are not read.
/// </summary>
public class UseItemData
{
    public UseItemData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        Name = itemInfoList[1];
        ItemType = int.Parse(itemInfoList[2]);
        BundleName = itemInfoList[3];
        MergeId = int.Parse(itemInfoList[4]);
        IntParam = int.Parse(itemInfoList[5]);
        Introduction = itemInfoList[6];
        Attributes = new Dictionary<int, float>();
    }

    public int Id { get; private set; }

    public string Name { get; private set; }

    public int ItemType { get; private set; }

    public string BundleName { get; private set; }

    public int MergeId { get; private set; }

    public int IntParam { get; private set; }

    public string Introduction { get; private set; }

    /// <summary>
    /// What one unit of a devil fruit adds, by attribute ID (1 HP, 2 ATK, 3 INT, 4 DEF). Empty for
    /// other items.
    /// </summary>
    public Dictionary<int, float> Attributes { get; private set; }

    /// <summary>
    /// Reads count (attribute ID, value) pairs from a DevilFruit.basic row, starting at column
    /// first. A pair with an empty or 0 ID is skipped.
    /// </summary>
    public void SetAttribute(string[] itemInfoList, int first, int count)
    {
        for (int i = 0; i < count; ++i)
        {
            string key = itemInfoList[first + i * 2];
            if (key.Length == 0 || key == "0")
            {
                continue;
            }
            Attributes[int.Parse(key)] = float.Parse(itemInfoList[first + i * 2 + 1], System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
