/// <summary>
/// One row of Merge.Cardmerge or Merge.Equitmentmerge: how many shards make one card or piece of
/// equipment. Columns: 0 MergeID (the shard's item ID), 1 the card or equipment made (not read),
/// 2 MergeMaxNum.
/// </summary>
public class MergeData
{
    public MergeData(string[] itemInfoList)
    {
        MergeID = int.Parse(itemInfoList[0]);
        MergeMaxNum = int.Parse(itemInfoList[2]);
    }

    public int MergeID { get; private set; }

    public int MergeMaxNum { get; private set; }
}
