/// <summary>
/// Equipment slot of a card. The explicit cast from int takes an equipment table EquipType. The
/// values are the EEquipmentType codes, the keys of CardInfo.Equipments (5 to 9).
/// </summary>
public class EEquipmentPart
{
    public const int EEQUIPMENTPART_WEP = EEquipmentType.eEquipmentType_Weapon;

    public const int EEQUIPMENTPART_HEAD = EEquipmentType.eEquipmentType_Cuirass;

    public const int EEQUIPMENTPART_CHEST = EEquipmentType.eEquipmentType_Armor;

    public const int EEQUIPMENTPART_ARM = EEquipmentType.eEquipmentType_Ring;

    public const int EEQUIPMENTPART_FEET = EEquipmentType.eEquipmentType_Necklace;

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
