/// <summary>
/// A player met through friend search or a friend request.
/// </summary>
public class SFriendApplyInfo
{
    public string account = string.Empty;

    public string nickname = string.Empty;

    public int level;

    public string guildName = string.Empty;

    public SItemInfo leaderCard;

    /// <summary>
    /// Allocates leaderCard so a new entry has a card object to write alongside its empty strings.
    /// </summary>
    public SFriendApplyInfo()
    {
        leaderCard = new SItemInfo();
    }

    /// <summary>
    /// Writes three strings and the int level, then the leader card. guildName comes after level,
    /// so Read must take the int before the third string.
    /// </summary>
    public static void Write(Packet os, SFriendApplyInfo v)
    {
        os.WriteString(v.account);
        os.WriteString(v.nickname);
        os.WriteInt(v.level);
        os.WriteString(v.guildName);
        SItemInfo.Write(os, v.leaderCard);
    }

    public static void Read(Packet ins, out SFriendApplyInfo v)
    {
        v = new SFriendApplyInfo();
        v.account = ins.ReadString();
        v.nickname = ins.ReadString();
        v.level = ins.ReadInt();
        v.guildName = ins.ReadString();
        SItemInfo.Read(ins, out v.leaderCard);
    }
}
