/// <summary>
/// Wraps an int game-type code, with named constants for codes 0 through 12 and eGameType_Max one
/// past the last. EGT_Boss, EGT_OneRound5 and EGameType_OnlineWar are aliases equal to existing
/// codes, not new values. Write and Read move the value as a single int. The constructors, Set and
/// Read all accept any int without a range check, and the parameterless constructor starts at
/// eGameType_None.
/// </summary>
public class EGameType
{
    public const int eGameType_None = 0;

    public const int eGameType_SmallGame = 1;

    public const int eGameType_Mission = 2;

    public const int eGameType_PvP = 3;

    public const int eGameType_WorldBoss = 4;

    public const int eGameType_LostIsland = 5;

    public const int eGameType_GuildPve = 6;

    public const int eGameType_GuildBoss = 7;

    public const int eGameType_MineHolePVP = 8;

    public const int eGameType_Fight5_Pvp = 9;

    public const int eGameType_GuildMyst_PVP = 10;

    public const int eGameType_GuildMyst_PVE = 11;

    public const int eGameType_OnlineWar = 12;

    // Other names callers use for the same codes.
    public const int EGT_Boss = eGameType_WorldBoss;
    public const int EGT_OneRound5 = eGameType_Fight5_Pvp;
    public const int EGameType_OnlineWar = eGameType_OnlineWar;

    public const int eGameType_Max = 13;

    private int _value;

    public EGameType()
    {
        _value = eGameType_None;
    }

    public EGameType(int v)
    {
        _value = v;
    }

    public static void Write(Packet ins, EGameType v)
    {
        ins.WriteInt(v._value);
    }

    public static void Read(Packet os, out EGameType v)
    {
        v = new EGameType();
        v._value = os.ReadInt();
    }

    public int Get()
    {
        return _value;
    }

    public void Set(int v)
    {
        _value = v;
    }

    public string GetString()
    {
        return _value.ToString();
    }
}
