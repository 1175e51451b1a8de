namespace GameServer
{
    /// <summary>
    /// Guild. No guild can be made on this server yet, so every player is in none: no guild boss (boss
    /// id 0), no guild expeditions, no daily guild events.
    /// </summary>
    public partial class GameSession
    {
        private void GetGuildBoss()
        {
            SPlayerBossInfo mine = new SPlayerBossInfo();
            mine.leftAttackNum = GameEnum.GuildBossAttackNumMax;
            Client.On_GetGuildBossResult(new SBossInfo(), mine);
        }

        private void GetGuildExpeditionReq()
        {
            Client.On_GetGuildExpeditionResult(new MapGuildExpeditionTask());
        }

        private void GuildDailyStatus_request()
        {
            Client.On_GuildDailyStatus_rsponse(new mapIntInt(), 0);
        }
    }
}
