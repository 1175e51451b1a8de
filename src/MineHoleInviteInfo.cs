/// <summary>
/// Carries one mine-sharing invitation: the invitation ID, the inviting account and nickname, and
/// the mine's level and produce type. Write and Read handle the fields in the same order (a long,
/// two length-prefixed strings, then each enum type's own encoding), so a change to one must be
/// made to the other.
/// </summary>
public class MineHoleInviteInfo
{
    public long ID;

    public string inviteAccount = string.Empty;

    public string inviteNickname = string.Empty;

    public EMineLevel mineLevel;

    public EMineProduceType mineProduceType;

    public MineHoleInviteInfo()
    {
        mineLevel = new EMineLevel();
        mineProduceType = new EMineProduceType();
    }

    public static void Write(Packet os, MineHoleInviteInfo v)
    {
        os.WriteLong(v.ID);
        os.WriteString(v.inviteAccount);
        os.WriteString(v.inviteNickname);
        EMineLevel.Write(os, v.mineLevel);
        EMineProduceType.Write(os, v.mineProduceType);
    }

    public static void Read(Packet ins, out MineHoleInviteInfo v)
    {
        v = new MineHoleInviteInfo();
        v.ID = ins.ReadLong();
        v.inviteAccount = ins.ReadString();
        v.inviteNickname = ins.ReadString();
        EMineLevel.Read(ins, out v.mineLevel);
        EMineProduceType.Read(ins, out v.mineProduceType);
    }
}
