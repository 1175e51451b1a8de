/// <summary>
/// Carries a single friend ID, zero by default, serialized as one int.
/// </summary>
public class SPvPFriendCard
{
    public int FriendID;

    public SPvPFriendCard()
    {
        FriendID = 0;
    }

    public static void Write(Packet os, SPvPFriendCard v)
    {
        os.WriteInt(v.FriendID);
    }

    public static void Read(Packet ins, out SPvPFriendCard v)
    {
        v = new SPvPFriendCard();
        v.FriendID = ins.ReadInt();
    }
}
