/// <summary>
/// Gift states of a guild member row, as its GetGiftState returns them (the same codes as the
/// friend list's: 1 can receive, 2 sent).
/// </summary>
public static class GuildGiftState
{
    public const int CanRecieve = 1;
    public const int Sended = 2;
}
