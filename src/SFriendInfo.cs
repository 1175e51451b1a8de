/// <summary>
/// A friend: cardUsedTime is when the friend's leader card was last borrowed.
/// </summary>
public class SFriendInfo
{
    public string account = string.Empty;

    public string nickname = string.Empty;

    public int level;

    public string guildName = string.Empty;

    /// <summary>
    /// Both times are longs written after guildName, with lastLoginTime first. Swapping them in
    /// only one of Write and Read would exchange their values with no error.
    /// </summary>
    public long lastLoginTime;

    public long cardUsedTime;

    public SItemInfo leaderCard;

    /// <summary>
    /// Allocates leaderCard so a new friend has an SItemInfo for Write to pass on. Read then
    /// replaces it with one built from the packet.
    /// </summary>
    public SFriendInfo()
    {
        leaderCard = new SItemInfo();
    }

    public static void Write(Packet os, SFriendInfo v)
    {
        os.WriteString(v.account);
        os.WriteString(v.nickname);
        os.WriteInt(v.level);
        os.WriteString(v.guildName);
        os.WriteLong(v.lastLoginTime);
        os.WriteLong(v.cardUsedTime);
        SItemInfo.Write(os, v.leaderCard);
    }

    public static void Read(Packet ins, out SFriendInfo v)
    {
        v = new SFriendInfo();
        v.account = ins.ReadString();
        v.nickname = ins.ReadString();
        v.level = ins.ReadInt();
        v.guildName = ins.ReadString();
        v.lastLoginTime = ins.ReadLong();
        v.cardUsedTime = ins.ReadLong();
        SItemInfo.Read(ins, out v.leaderCard);
    }
}
