/// <summary>
/// Holds the int method IDs that tag battle packets. ProtocolBattle_SendRequest writes one right
/// after each request's header, and ProtocolBattle_ReceiveCallback.Parse switches on the one it
/// reads. The values serve only as opaque keys, so changing one stops matching any packet that
/// carries the old value.
/// </summary>
public class ProtocolBattle_METHOD
{
    public const int uMethodID_FinishBattle = 1967309061;

    public const int uMethodID_GameFinish = 2127622111;

    public const int uMethodID_GameStart = 607039466;

    public const int uMethodID_ImReady = 1153473809;

    public const int uMethodID_InGameItemUsed = 1619142585;

    public const int uMethodID_OnlineWar_Action_request = 218858470;

    public const int uMethodID_OnlineWar_Frame = 1857691665;

    public const int uMethodID_OnlineWar_FrameReceived = 1613089294;

    public const int uMethodID_OnlineWar_StartWar = 470193498;

    public const int uMethodID_ReviveInBattle = 847950668;

    public const int uMethodID_ReviveInBattleResult = 2043269037;

    public const int uMethodID_StartBoss = 930659869;

    public const int uMethodID_StartFight5Pvp = 220056985;

    public const int uMethodID_StartGuildMystPvp = 1097754498;

    public const int uMethodID_StartGuildPve = 1475526120;

    public const int uMethodID_StartLostIsland = 1504208373;

    public const int uMethodID_StartMinePvP = 740762531;

    public const int uMethodID_StartPvE = 1826968947;

    public const int uMethodID_StartPvP = 1826968958;

    public const int uMethodID_TryUseItem = 596644181;
}
