/// <summary>
/// Equipment parts, as keys of CardInfo.Equipments (5 to 9, the EEquipmentType codes).
/// </summary>
public enum EquipBagType
{
    Shield = EEquipmentType.eEquipmentType_Cuirass,
    Gloves = EEquipmentType.eEquipmentType_Ring,
    Armor = EEquipmentType.eEquipmentType_Armor,
    Shoe = EEquipmentType.eEquipmentType_Necklace,
    Weapon = EEquipmentType.eEquipmentType_Weapon,
}
