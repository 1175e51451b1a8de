/// <summary>
/// Holds the friendMaxNum int and two string-keyed maps, one of friends and one of incoming
/// applications. Write sends the int first, then each map through its own Write. Read restores them
/// in that order, replacing the empty maps the constructor made.
/// </summary>
public class SRelationInfo
{
    public int friendMaxNum;

    public mapFriendInfos friendMap;

    public mapFriendApplyInfos beApplyMap;

    public SRelationInfo()
    {
        friendMap = new mapFriendInfos();
        beApplyMap = new mapFriendApplyInfos();
    }

    public static void Write(Packet os, SRelationInfo v)
    {
        os.WriteInt(v.friendMaxNum);
        mapFriendInfos.Write(os, v.friendMap);
        mapFriendApplyInfos.Write(os, v.beApplyMap);
    }

    public static void Read(Packet ins, out SRelationInfo v)
    {
        v = new SRelationInfo();
        v.friendMaxNum = ins.ReadInt();
        mapFriendInfos.Read(ins, out v.friendMap);
        mapFriendApplyInfos.Read(ins, out v.beApplyMap);
    }
}
