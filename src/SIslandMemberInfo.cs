/// <summary>
/// Holds one island member as a long ID, a one-byte dead flag and the member's card as an
/// SItemInfo, serialized in that order. The card stays null until assigned.
/// </summary>
public class SIslandMemberInfo 
{
	public long memeberID;
	public sbyte isDead;
	public SItemInfo memeberCard;
	public SIslandMemberInfo()
	{
		memeberID = 0;
		isDead = 0;
	}
	
	public static void Write(Packet os, SIslandMemberInfo v)
	{
		os.WriteLong( v.memeberID );
		os.WriteInt8( v.isDead );
		SItemInfo.Write( os, v.memeberCard ); 
	}
	
	public static void Read(Packet ins, out SIslandMemberInfo v)
	{
		v = new SIslandMemberInfo();
		v.memeberID = ins.ReadLong();
		v.isDead = ins.ReadInt8();
		SItemInfo.Read( ins, out v.memeberCard ); 
	}
}
