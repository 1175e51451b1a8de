/// <summary>
/// Answer sent with acceptInviteForMineHole.
/// </summary>
public enum EInviteType
{
    Agree = 0,
    AgreeIdler = 1,
}
