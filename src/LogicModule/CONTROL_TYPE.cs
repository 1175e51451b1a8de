namespace LogicModule
{
    /// <summary>
    /// Control types as the battle UI compares them with Agent.controlType.
    /// </summary>
    public static class CONTROL_TYPE
    {
        public const ControlType PLAYER = ControlType.Player;
    }
}
