/// <summary>
/// Screen aspect the layout is arranged for.
/// </summary>
public enum LayoutStyle
{
    Style16_9,
    Style4_3,
}
