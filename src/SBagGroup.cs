/// <summary>
/// Groups three SBagInfo bags (card, bank and real-equip) and serializes them back to back in that
/// fixed order. Swapping two calls in Write or Read would hand one bag's contents to another.
/// </summary>
public class SBagGroup
{
    public SBagInfo cardbag;

    public SBagInfo bankbag;

    public SBagInfo realEquipbag;

    public SBagGroup()
    {
        cardbag = new SBagInfo();
        bankbag = new SBagInfo();
        realEquipbag = new SBagInfo();
    }

    public static void Write(Packet os, SBagGroup v)
    {
        SBagInfo.Write(os, v.cardbag);
        SBagInfo.Write(os, v.bankbag);
        SBagInfo.Write(os, v.realEquipbag);
    }

    public static void Read(Packet ins, out SBagGroup v)
    {
        v = new SBagGroup();
        SBagInfo.Read(ins, out v.cardbag);
        SBagInfo.Read(ins, out v.bankbag);
        SBagInfo.Read(ins, out v.realEquipbag);
    }
}
