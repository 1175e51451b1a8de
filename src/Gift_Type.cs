/// <summary>
/// Kind of a claimable reward row on the gift panel.
/// </summary>
public enum Gift_Type
{
    GIFT_Mission,
    GIFT_LevelUp,
    GIFT_Achievement,
}
