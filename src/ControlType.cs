/// <summary>
/// Who decides a battle agent's moves: the player's input or the battle logic.
/// </summary>
public enum ControlType
{
    Player,
    AI,
}
