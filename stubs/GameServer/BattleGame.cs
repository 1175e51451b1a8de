namespace GameServer
{
    /// <summary>
    /// A battle a start request (or the tutorial) has set up for a player: what ImReady starts and
    /// FinishBattle ends.
    /// </summary>
    public class BattleGame
    {
        /// <summary>An EGameType value; it picks the start message and the finish rules.</summary>
        public int GameType;
        public int MapId;
        public vectorAgentInfos Allies = new vectorAgentInfos();
        /// <summary>The helper card beside the team; cardID 0 for none.</summary>
        public SAgentInfo Assistant = new SAgentInfo();
        /// <summary>The enemy team of a fight against cards (the lost island, a mine, the arena).</summary>
        public vectorAgentInfos Enemies = new vectorAgentInfos();
        /// <summary>What a win brings, drawn when the game is set up (the client drops it from the monsters).</summary>
        public vectorRewardItems Rewards = new vectorRewardItems();
        /// <summary>Set once ImReady has sent the start message; a second ImReady gets none.</summary>
        public bool Started;
    }
}
