/// <summary>
/// Points to a card by bag ID and slot, serialized as a byte and then a uint by both Write and
/// Read.
/// </summary>
public class SPvPAttackCard
{
    public byte bagID;

    public uint slot;

    public SPvPAttackCard()
    {
    }

    public static void Write(Packet os, SPvPAttackCard v)
    {
        os.WriteByte(v.bagID);
        os.WriteUint(v.slot);
    }

    public static void Read(Packet ins, out SPvPAttackCard v)
    {
        v = new SPvPAttackCard();
        v.bagID = ins.ReadByte();
        v.slot = ins.ReadUint();
    }
}
