namespace LogicModule
{
    /// <summary>
    /// A lasting effect on an agent, kept in Agent.buff by type. BuffData holds the text of the types
    /// it lists. BF_BOSSRAGE: a boss at half health or less deals value percent more damage.
    /// </summary>
    public class GameBuff
    {
        public enum BF_TYPE
        {
            BF_BOSSRAGE = 4,
        }

        public BF_TYPE type;

        /// <summary>
        /// Strength of the effect in percent.
        /// </summary>
        public int value;

        public GameBuff(BF_TYPE _type, int _value)
        {
            type = _type;
            value = _value;
        }
    }
}
