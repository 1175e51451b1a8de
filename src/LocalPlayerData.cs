/// <summary>
/// Constants about the local player's cards.
/// </summary>
public class LocalPlayerData
{
    /// <summary>A card's combat class, as CardTool.GetCardType_SmallIcon numbers it.</summary>
    public enum eCardType
    {
        Power = 0,
        Intelligence = 1,
        Agile = 2,
    }
}
