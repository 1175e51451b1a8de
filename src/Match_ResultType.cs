/// <summary>
/// Winning team ids for MenuObject.On_MatchEnd; team 0 is the player's.
/// </summary>
public enum Match_ResultType
{
    WIN = 0,
}
