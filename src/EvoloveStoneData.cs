/// <summary>
/// One row of Evolvestone.Sheet1: what evolving a card costs. Columns: 0 CardID, 1 Evolveornot
/// (1: the card cannot be evolved here), 2 EvolveLevel (player level needed, 0 for none), 3 COST
/// (coins), 4 NeedShard, 5 NeedShardNum, then material/count pairs: 6 Evolvematerial1, 7 Num1,
/// 8 Evolvematerial2, 9 Num2, 10 Evolvematerial3 and the optional 11 Num3, 12 Evolvematerial4,
/// 13 Num4. A material of 0 is an empty slot.
/// </summary>
public class EvoloveStoneData
{
    public EvoloveStoneData(string[] itemInfoList)
    {
        CardID = int.Parse(itemInfoList[0]);
        Evolveornot = int.Parse(itemInfoList[1]);
        EvolveLevel = int.Parse(itemInfoList[2]);
        COST = int.Parse(itemInfoList[3]);
        NeedShard = int.Parse(itemInfoList[4]);
        NeedShardNum = int.Parse(itemInfoList[5]);
        Evolvematerial1 = int.Parse(itemInfoList[6]);
        Num1 = int.Parse(itemInfoList[7]);
        Evolvematerial2 = int.Parse(itemInfoList[8]);
        Num2 = int.Parse(itemInfoList[9]);
        Evolvematerial3 = int.Parse(itemInfoList[10]);
        Num3 = Optional(itemInfoList, 11);
        Evolvematerial4 = Optional(itemInfoList, 12);
        Num4 = Optional(itemInfoList, 13);
    }

    static int Optional(string[] itemInfoList, int column)
    {
        return column < itemInfoList.Length && itemInfoList[column].Length > 0 ? int.Parse(itemInfoList[column]) : 0;
    }

    public int CardID { get; private set; }

    public int Evolveornot { get; private set; }

    public int EvolveLevel { get; private set; }

    public int COST { get; private set; }

    public int NeedShard { get; private set; }

    public int NeedShardNum { get; private set; }

    public int Evolvematerial1 { get; private set; }

    public int Num1 { get; private set; }

    public int Evolvematerial2 { get; private set; }

    public int Num2 { get; private set; }

    public int Evolvematerial3 { get; private set; }

    public int Num3 { get; private set; }

    public int Evolvematerial4 { get; private set; }

    public int Num4 { get; private set; }
}
