/// <summary>
/// Winning team ids passed to MenuObject.On_MatchEnd; team 0 is the player's, so a player who
/// leaves the fight hands the win to team 1.
/// </summary>
public enum EFightEndType
{
    EFET_DefeatHand = 1,
}
