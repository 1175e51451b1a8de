/// <summary>
/// Slots of Agent.attributeValue. 1 to 4 are the ids of a card's trait attributes (SItemAttributeInfo.attrID),
/// 6 to 11 follow EquipmentTool's attribute types, and 15 to 23 hold the equipment's extra attributes
/// (EquipmentData.Attribute key + 15: 0 HP recovery, 2 armor through, 3 magic through, 7 skill level...).
/// </summary>
public enum AttributeType
{
    ATT_VIT = 1,
    ATT_STR = 2,
    ATT_INT = 3,
    ATT_AGI = 4,
    ATT_PHYSIC_DAMAGE = 6,
    ATT_PHYSIC_DEFEND = 7,
    ATT_DODGE = 8,
    ATT_MAGIC_DAMAGE = 9,
    ATT_MAGIC_DEFEND = 10,
    ATT_CIRT = 11,
    ATT_HP_RECOVER = 15,
    ATT_ARMORTHROUGH = 17,
    ATT_MAGICTHROUGH = 18,
    ATT_SKILL_LEVEL = 22,
}
