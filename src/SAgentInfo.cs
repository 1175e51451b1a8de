/// <summary>
/// One card as it enters a battle. SAgentInfoWriter keeps the same field order for replays.
/// </summary>
public class SAgentInfo
{
    public int cardID;

    public int level;

    public ItemSkillInfoMap skillInfoMap;

    public vectorSItemAttributeInfos property;

    public CardEquipMap equipmentMap;

    /// <summary>
    /// Allocates all three collections so a freshly constructed agent has non-null collections to
    /// hand to their Write methods.
    /// </summary>
    public SAgentInfo()
    {
        skillInfoMap = new ItemSkillInfoMap();
        property = new vectorSItemAttributeInfos();
        equipmentMap = new CardEquipMap();
    }

    /// <summary>
    /// Writes the two ints, then the skill map, the attribute list and the equipment map in that
    /// order. Read takes them back in the same sequence.
    /// </summary>
    public static void Write(Packet os, SAgentInfo v)
    {
        os.WriteInt(v.cardID);
        os.WriteInt(v.level);
        ItemSkillInfoMap.Write(os, v.skillInfoMap);
        vectorSItemAttributeInfos.Write(os, v.property);
        CardEquipMap.Write(os, v.equipmentMap);
    }

    /// <summary>
    /// The out calls replace the collections the constructor made with ones built from the packet.
    /// </summary>
    public static void Read(Packet ins, out SAgentInfo v)
    {
        v = new SAgentInfo();
        v.cardID = ins.ReadInt();
        v.level = ins.ReadInt();
        ItemSkillInfoMap.Read(ins, out v.skillInfoMap);
        vectorSItemAttributeInfos.Read(ins, out v.property);
        CardEquipMap.Read(ins, out v.equipmentMap);
    }
}
