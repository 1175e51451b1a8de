namespace GameServer
{
    /// <summary>PvE: stars, the stages' day counts and the PvE event.</summary>
    public partial class GameSession
    {
        private void RequestMapStarInfo()
        {
            Client.On_SendMapStarInfo(m_Player.MapStars);
        }

        /// <summary>Server-side changes to the stage table (merged by DataManager.UpdateLevelData): this server makes none.</summary>
        private void RequestMapInfoData()
        {
            Client.On_UpdateMapInfoData(new IDSMapInfoDataMap());
        }

        private void GetPveMapCountInfo()
        {
            SPveMapCount count = new SPveMapCount();
            count.resetTime = (int)Clock.DayEnd(m_Now);
            count.dayPveMap = m_Player.DayPve;
            Client.On_GetPveMapCountInfoResult(count);
        }

        /// <summary>No PvE event is scheduled on this server: the player's event points, no event times.</summary>
        private void requestPVEActivity()
        {
            Client.On_requestPVEActivityResult(0, 0, 0, 0, 0, GameEnum.BaseSummonPrice, m_Player.PveActivity);
        }
    }
}
