/// <summary>
/// Which team a team list row edits, where it is not a plain deck.
/// </summary>
public enum TeamItem_Type
{
    LostIsland,
    Mine,
}
