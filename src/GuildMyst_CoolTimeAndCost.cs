/// <summary>
/// One cool-down of the guild myst battle; CoolType 1 is the battle card cool-down, 2 the battle
/// reset.
/// </summary>
public class GuildMyst_CoolTimeAndCost
{
    public EGuildMystCoolType CoolType;

    public GuildMyst_CoolTimeAndCost()
    {
        CoolType = new EGuildMystCoolType();
    }

    public static void Write(Packet os, GuildMyst_CoolTimeAndCost v)
    {
        EGuildMystCoolType.Write(os, v.CoolType);
    }

    public static void Read(Packet ins, out GuildMyst_CoolTimeAndCost v)
    {
        v = new GuildMyst_CoolTimeAndCost();
        EGuildMystCoolType.Read(ins, out v.CoolType);
    }
}
