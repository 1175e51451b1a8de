/// <summary>
/// Battle kinds stored in PlayerInfomation.GameType; the values are those of EGameType.
/// </summary>
public enum BattleType
{
    PVP = EGameType.eGameType_PvP,
}
