/// <summary>
/// The bonus a card set gives at one card count: its type (0 for none) and its text.
/// </summary>
public class CardSetEffect
{
    public int type;
    public string desc = string.Empty;
}
