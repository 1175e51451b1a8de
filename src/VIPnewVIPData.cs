/// <summary>
/// One row of VIP.NewVip: what a VIP level grants. Columns: 0 VipLevel, 1 ArenaAttackNum,
/// 2 HardNum, 3 LsReset, 4 LsReWard, 5 GoldShortTime, 6 Sweeping, 7 SweepingTicket, 8 BuyHopeNum,
/// 9 TouchStone, 10 VipShop, 11 RaidbossNum, 12 MineMaxNum, 13 EmployeMaxNum, 14 HopeLimit,
/// 15 AutoSpeed, 16 SecondsReply, 17 SendCards ("itemID+count", empty for none). 999999 in a count
/// column means no limit.
/// </summary>
public class VIPnewVIPData
{
    /// <summary>
    /// Reads columns 0 to 16 by fixed position, so any row must have at least 17 columns. A shorter
    /// row throws IndexOutOfRangeException. A cell that isn't a plain integer, an empty one
    /// included, makes int.Parse throw FormatException, and the row then yields no object.
    /// </summary>
    public VIPnewVIPData(string[] itemInfoList)
    {
        VipLevel = int.Parse(itemInfoList[0]);
        ArenaAttackNum = int.Parse(itemInfoList[1]);
        HardNum = int.Parse(itemInfoList[2]);
        LsReset = int.Parse(itemInfoList[3]);
        LsReWard = int.Parse(itemInfoList[4]);
        GoldShortTime = int.Parse(itemInfoList[5]);
        Sweeping = int.Parse(itemInfoList[6]);
        SweepingTicket = int.Parse(itemInfoList[7]);
        BuyHopeNum = int.Parse(itemInfoList[8]);
        TouchStone = int.Parse(itemInfoList[9]);
        VipShop = int.Parse(itemInfoList[10]);
        RaidbossNum = int.Parse(itemInfoList[11]);
        MineMaxNum = int.Parse(itemInfoList[12]);
        EmployeMaxNum = int.Parse(itemInfoList[13]);
        HopeLimit = int.Parse(itemInfoList[14]);
        AutoSpeed = int.Parse(itemInfoList[15]);
        SecondsReply = int.Parse(itemInfoList[16]);
        // Column 17 is the only optional one: a row of exactly 17 columns gets the empty string,
        // the same as an empty cell. The text is kept as it stands and is not split into item and
        // count here.
        SendCards = itemInfoList.Length > 17 ? itemInfoList[17] : string.Empty;
    }

    /// <summary>
    /// Every property has a private setter, so a row's values are fixed once the constructor has
    /// read them.
    /// </summary>
    public int VipLevel { get; private set; }

    public int ArenaAttackNum { get; private set; }

    public int HardNum { get; private set; }

    public int LsReset { get; private set; }

    public int LsReWard { get; private set; }

    public int GoldShortTime { get; private set; }

    public int Sweeping { get; private set; }

    public int SweepingTicket { get; private set; }

    public int BuyHopeNum { get; private set; }

    public int TouchStone { get; private set; }

    public int VipShop { get; private set; }

    public int RaidbossNum { get; private set; }

    public int MineMaxNum { get; private set; }

    public int EmployeMaxNum { get; private set; }

    public int HopeLimit { get; private set; }

    public int AutoSpeed { get; private set; }

    public int SecondsReply { get; private set; }

    /// <summary>
    /// Holds raw "itemID+count" text; whoever grants the cards must split and parse it, and treat
    /// empty as no cards.
    /// </summary>
    public string SendCards { get; private set; }
}
