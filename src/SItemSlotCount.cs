/// <summary>
/// Pairs a slot number with a count and serializes them as two ints, slot first. Both start at 0.
/// </summary>
public class SItemSlotCount 
{
	public int slot;
	public int count;
	public SItemSlotCount()
	{
		slot = 0;
		count = 0;
	}
	public static void Write(Packet os, SItemSlotCount v)
	{
		os.WriteInt( v.slot ); 
		os.WriteInt( v.count ); 
	}
	
	public static void Read(Packet ins, out SItemSlotCount v)
	{
		v = new SItemSlotCount();
		v.slot = ins.ReadInt(); 
		v.count = ins.ReadInt(); 
	}
}
