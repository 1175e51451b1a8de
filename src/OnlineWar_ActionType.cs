/// <summary>
/// Kinds of player action in an online war. The only one is using a card's skill.
/// </summary>
public class OnlineWar_ActionType
{
    public const int ActionType_Skill = 0;
}
