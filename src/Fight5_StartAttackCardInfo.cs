/// <summary>
/// One card sent into a five-battle round: its bag and slot, as two ints.
/// </summary>
public class Fight5_StartAttackCardInfo
{
    public int BagId;
    public int Slot;

    public static void Write(Packet os, Fight5_StartAttackCardInfo v)
    {
        os.WriteInt(v.BagId);
        os.WriteInt(v.Slot);
    }

    public static void Read(Packet ins, out Fight5_StartAttackCardInfo v)
    {
        v = new Fight5_StartAttackCardInfo();
        v.BagId = ins.ReadInt();
        v.Slot = ins.ReadInt();
    }
}
