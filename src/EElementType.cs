/// <summary>
/// CardData.Element: 0 physical, 1 magic.
/// </summary>
public enum EElementType
{
    PHYSICAL = 0,
    MAGIC = 1,
}
