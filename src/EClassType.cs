/// <summary>
/// CardSubData.Class: 0 tank, 1 damage, 2 support.
/// </summary>
public enum EClassType
{
    TANK = 0,
    DPS = 1,
    SUPPORT = 2,
}
