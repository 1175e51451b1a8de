/// <summary>
/// CardData.Type: which stats make a card's physical attack (STR for straight, INT for magic, AGI for melee).
/// </summary>
public enum eCardType
{
    CARD_TYPE_STRAIGHT = 0,
    CARD_TYPE_MAGIC = 1,
    CARD_TYPE_MELEE = 2,
}
