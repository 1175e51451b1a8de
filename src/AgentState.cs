/// <summary>
/// What a battle agent is doing; AgentUnity plays the matching animation when it changes.
/// </summary>
public enum AgentState
{
    DoNothing,
    Born,
    Idle,
    Move,
    Action,
    Casting,
    Dizzy,
    Dead,
    AfterDead,
}
