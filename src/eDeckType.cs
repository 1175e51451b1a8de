/// <summary>
/// Keys of PlayerInfomation.DeckData; deck 1 is the one used for PvE.
/// </summary>
public enum eDeckType
{
    PVE = 1,
}
