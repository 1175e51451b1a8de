/// <summary>
/// What the battle server can call on the client during a fight. ProtocolBattle_ReceiveCallback.Parse
/// reads a packet and calls the matching handler.
/// </summary>
public interface ProtocolBattle_ICallbackReceiver
{
    /// <summary>
    /// PvE and boss starts pass a single SAgentInfo for the enemy beside a vector of allies, while
    /// the PvP-style starts pass vectors for both sides; every start handler receives
    /// SAllBattleData as its last argument.
    /// </summary>
    void On_StartPvE(vectorAgentInfos pvealliesInfo, SAgentInfo pveenemyInfo, int pveEnemeyId, vectorRewardItems rewardItems, SAllBattleData allBattleData);
    void On_StartPvP(vectorAgentInfos pvpalliesInfo, vectorAgentInfos pvpenemysInfo, SAllBattleData allBattleData);
    void On_StartMinePvP(vectorAgentInfos alliesInfo, vectorAgentInfos enemysInfo, mapIntInt reward, MineHoleBattleData mineholebattledata, SAllBattleData allBattleData);
    void On_StartLostIsland(vectorAgentInfos alliesInfo, vectorAgentInfos EnemysInfo, SAllBattleData allBattleData);
    void On_StartBoss(vectorAgentInfos BossallyInfo, SAgentInfo BossenemyInfo, long BossenemyStatus, int BossRankingScore, long BossEndTime, EBossAttackType bossAttackType, float zeroDamageMultiple, SAllBattleData allBattleData);
    void On_GameStart();
    /// <summary>
    /// result arrives as a byte and star as a signed byte, and bossID, bossScore and rewardItems
    /// come with every finish whatever kind of fight ended.
    /// </summary>
    void On_GameFinish(byte result, sbyte star, int bossID, int bossScore, vectorRewardItems rewardItems);
    void On_InGameItemUsed(int itemID);
    void On_ReviveInBattleResult(EServerErrorType resultInfo, int cost);
    void On_StartGuildPve(int playerGuildId, vectorAgentInfos guildpveallessInfo, mapInt64Int64 GuildBossHpInfos, SAllBattleData allBattleData);
    void On_StartFight5Pvp(Fight5_FightType fighttype, vectorAgentInfos LeftAllyInfo, vectorAgentInfos RightAllyInfo, SAllBattleData allBattleData);
    void On_StartGuildMystPvp(vectorAgentInfos alliesInfo, vectorAgentInfos enemysInfo, SAllBattleData allBattleData);
    /// <summary>
    /// battle_beginTime is unsigned, and DelayFrame arrives only with the start call, not with each
    /// On_OnlineWar_Frame.
    /// </summary>
    void On_OnlineWar_StartWar(uint battle_beginTime, vectorAgentInfos alliesInfo, vectorAgentInfos enemysInfo, SAllBattleData allBattleData, int DelayFrame);
    void On_OnlineWar_Frame(int FrameId, vecOnlineWar_ActionData Actions);
}
