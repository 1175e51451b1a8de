namespace GameServer
{
    /// <summary>Battles: the game under way, experience, and the map star chests taken.</summary>
    public partial class Player
    {
        /// <summary>The battle set up and not yet finished; null for none.</summary>
        public BattleGame Battle;
        /// <summary>Star chests taken: area id to the tiers taken (1 to 3).</summary>
        public readonly StarRewardMap StarChests = new StarRewardMap();

        /// <summary>
        /// Adds experience; each level completed raises the level while playerlevel.level has the
        /// next one, and each new level brings its coin and gold reward.
        /// </summary>
        public void GainExp(int exp)
        {
            Exp += exp;
            while (Exp >= NextExp && m_Tables["playerlevel.level"].Find("Id", Level + 1) != null)
            {
                Exp -= NextExp;
                Level++;
                Coin += Table.Int(LevelRow(), "RewardCoin");
                Gold += Table.Int(LevelRow(), "RewardGold");
            }
        }
    }
}
