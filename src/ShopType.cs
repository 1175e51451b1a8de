/// <summary>
/// Which shop Panel_ShopArena shows. Its rows are given the panel's type, so the boss shop's rows
/// test for BOSSState, which is the same value as BOSS.
/// </summary>
public enum ShopType
{
    PVP,
    BOSS,
    LostIsland,
    BOSSState = BOSS,
}
