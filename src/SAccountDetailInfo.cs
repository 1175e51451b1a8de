/// <summary>
/// Holds a player's account detail snapshot and copies it to and from a Packet field by field. Read
/// builds a fresh instance and fills it in exactly the order Write emits, because nothing on the
/// wire marks where one field ends and the next begins.
/// </summary>
public class SAccountDetailInfo
{
    public string nickname = string.Empty;

    public uint level;

    public uint exp;

    public uint nextexp;

    public uint energy;

    public long lastupdateEnergy;

    public int mission;

    public int hardMission;

    public int nightmareMission;

    public int skillPoint;

    public long lastUpdateSkillPoint;

    public uint tutorial;

    public int soul;

    public int pvpLeftNum;

    public int pvpNextTime;

    public int pvpRank;

    public int pvpMoney;

    public int honor;

    public int bossLeftNum;

    public int energyStone;

    public bool isFirstCharged;

    public bool isGotten;

    public string friendreferrer = string.Empty;

    public int getEnergyNum;

    public int ExpeditionEnergy;

    public SAccountDetailInfo()
    {
    }

    /// <summary>
    /// Emits strings, uints, longs, ints and bools in declaration order. Adding, removing or
    /// reordering a field here needs the same change in Read, or every later field is misread.
    /// </summary>
    public static void Write(Packet os, SAccountDetailInfo v)
    {
        os.WriteString(v.nickname);
        os.WriteUint(v.level);
        os.WriteUint(v.exp);
        os.WriteUint(v.nextexp);
        os.WriteUint(v.energy);
        os.WriteLong(v.lastupdateEnergy);
        os.WriteInt(v.mission);
        os.WriteInt(v.hardMission);
        os.WriteInt(v.nightmareMission);
        os.WriteInt(v.skillPoint);
        os.WriteLong(v.lastUpdateSkillPoint);
        os.WriteUint(v.tutorial);
        os.WriteInt(v.soul);
        os.WriteInt(v.pvpLeftNum);
        os.WriteInt(v.pvpNextTime);
        os.WriteInt(v.pvpRank);
        os.WriteInt(v.pvpMoney);
        os.WriteInt(v.honor);
        os.WriteInt(v.bossLeftNum);
        os.WriteInt(v.energyStone);
        // The two bools sit between energyStone and friendreferrer on the wire. Their encoded
        // width comes from Packet, so Read must call ReadBool at the same position.
        os.WriteBool(v.isFirstCharged);
        os.WriteBool(v.isGotten);
        os.WriteString(v.friendreferrer);
        os.WriteInt(v.getEnergyNum);
        os.WriteInt(v.ExpeditionEnergy);
    }

    /// <summary>
    /// Replaces v with a new instance whose string fields start empty, then overwrites every field
    /// from the packet. The two strings are read first and near the end, as in Write.
    /// </summary>
    public static void Read(Packet ins, out SAccountDetailInfo v)
    {
        v = new SAccountDetailInfo();
        v.nickname = ins.ReadString();
        v.level = ins.ReadUint();
        v.exp = ins.ReadUint();
        v.nextexp = ins.ReadUint();
        v.energy = ins.ReadUint();
        v.lastupdateEnergy = ins.ReadLong();
        v.mission = ins.ReadInt();
        v.hardMission = ins.ReadInt();
        v.nightmareMission = ins.ReadInt();
        v.skillPoint = ins.ReadInt();
        v.lastUpdateSkillPoint = ins.ReadLong();
        v.tutorial = ins.ReadUint();
        v.soul = ins.ReadInt();
        v.pvpLeftNum = ins.ReadInt();
        v.pvpNextTime = ins.ReadInt();
        v.pvpRank = ins.ReadInt();
        v.pvpMoney = ins.ReadInt();
        v.honor = ins.ReadInt();
        v.bossLeftNum = ins.ReadInt();
        v.energyStone = ins.ReadInt();
        v.isFirstCharged = ins.ReadBool();
        v.isGotten = ins.ReadBool();
        v.friendreferrer = ins.ReadString();
        v.getEnergyNum = ins.ReadInt();
        v.ExpeditionEnergy = ins.ReadInt();
    }
}
