/// <summary>
/// Currency codes for GameEnum.GetMoneyType, under the names the shops use.
/// </summary>
public static class MoneyType
{
    public const int GOLD = GameEnum.MoneyType_Gold;
    /// <summary>
    /// Same code as GOLD, so the two compare equal; a switch can't list both as case labels.
    /// </summary>
    public const int RedJewelry = GameEnum.MoneyType_Gold;
    public const int PVP = GameEnum.MoneyType_ArenaCoin;
    public const int Arena_Merits = GameEnum.MoneyType_ArenaCoin;
    public const int BOSSMONEY = GameEnum.MoneyType_Boss;
    public const int Raid_Merits = GameEnum.MoneyType_Boss;
    public const int LOST = GameEnum.MoneyType_LostIsland;
    public const int AtlanteanMerits = GameEnum.MoneyType_LostIsland;
    /// <summary>
    /// GuildPoint alone has a code of its own; the other eight names share codes in pairs.
    /// </summary>
    public const int GuildPoint = GameEnum.MoneyType_Guild;
}
