/// <summary>
/// Carries one skill ID to and from a Packet as a single int; Read always returns a new instance.
/// </summary>
public class SItemSkillInfo
{
    public int skillID;

    public SItemSkillInfo()
    {
    }

    public static void Write(Packet os, SItemSkillInfo v)
    {
        os.WriteInt(v.skillID);
    }

    public static void Read(Packet ins, out SItemSkillInfo v)
    {
        v = new SItemSkillInfo();
        v.skillID = ins.ReadInt();
    }
}
