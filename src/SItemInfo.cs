/// <summary>
/// One bag item: a card, an equipment or a stack. flag holds the EItemFlag bits.
/// </summary>
public class SItemInfo
{
    public int ID;

    public int slot;

    public int count;

    public int level;

    public int flag;

    public vectorSItemAttributeInfos property;

    public ItemSkillInfoMap skillInfoMap;

    public CardEquipMap equipmentMap;

    /// <summary>
    /// Starts the three collections empty instead of null, so a freshly built item can be written
    /// at once.
    /// </summary>
    public SItemInfo()
    {
        property = new vectorSItemAttributeInfos();
        skillInfoMap = new ItemSkillInfoMap();
        equipmentMap = new CardEquipMap();
    }

    /// <summary>
    /// Writes the five ints in declaration order, then the attribute list, the skill map and the
    /// equipment map, each through its own Write. Read consumes the same sequence, so a field added
    /// here has to be added at the same place there.
    /// </summary>
    public static void Write(Packet os, SItemInfo v)
    {
        os.WriteInt(v.ID);
        os.WriteInt(v.slot);
        os.WriteInt(v.count);
        os.WriteInt(v.level);
        os.WriteInt(v.flag);
        vectorSItemAttributeInfos.Write(os, v.property);
        ItemSkillInfoMap.Write(os, v.skillInfoMap);
        CardEquipMap.Write(os, v.equipmentMap);
    }

    /// <summary>
    /// Always builds a new item, then replaces the three collections the constructor made with the
    /// ones read from the stream.
    /// </summary>
    public static void Read(Packet ins, out SItemInfo v)
    {
        v = new SItemInfo();
        v.ID = ins.ReadInt();
        v.slot = ins.ReadInt();
        v.count = ins.ReadInt();
        v.level = ins.ReadInt();
        v.flag = ins.ReadInt();
        vectorSItemAttributeInfos.Read(ins, out v.property);
        ItemSkillInfoMap.Read(ins, out v.skillInfoMap);
        CardEquipMap.Read(ins, out v.equipmentMap);
    }
}
