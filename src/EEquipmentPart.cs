/// <summary>
/// Equipment slot of a card. The explicit cast from int takes an equipment table EquipType.
/// </summary>
public class EEquipmentPart
{
    public const int EEQUIPMENTPART_WEP = 1;

    public const int EEQUIPMENTPART_HEAD = 2;

    public const int EEQUIPMENTPART_CHEST = 3;

    public const int EEQUIPMENTPART_ARM = 4;

    public const int EEQUIPMENTPART_FEET = 5;

    private int _value;

    public EEquipmentPart()
    {
    }

    public EEquipmentPart(int v)
    {
        _value = v;
    }

    public static explicit operator EEquipmentPart(int v)
    {
        return new EEquipmentPart(v);
    }

    public static void Write(Packet os, EEquipmentPart v)
    {
        os.WriteInt(v._value);
    }

    public static void Read(Packet ins, out EEquipmentPart v)
    {
        v = new EEquipmentPart();
        v._value = ins.ReadInt();
    }

    public int Get()
    {
        return _value;
    }

    public void Set(int v)
    {
        _value = v;
    }

    public string GetString()
    {
        return _value.ToString();
    }
}
