namespace GameServer
{
    /// <summary>A battle against another fighter's defence team (the arena, a five-battle round): the opponent, and a five-battle round's fight type.</summary>
    public class ArenaGame : BattleGame
    {
        public Player Opponent;
        /// <summary>A five-battle round's Fight5_FightType.</summary>
        public int FightType;
    }
}
