/// <summary>
/// Where a card shown in a card slot comes from; opponent rows pass 6 for cards on stage.
/// </summary>
public static class ECardContainer
{
    public const int STAGE = 6;
}
