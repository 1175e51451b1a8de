using System.Collections.Specialized;

namespace GameServer
{
    /// <summary>
    /// test_time.php, a page of this stand-in only, for tests' own calls: lets hours pass for a
    /// player's expeditions and mines (nickname=...&amp;hours=...), as if the player waited.
    /// </summary>
    public partial class LoginWeb
    {
        private string TestTime(NameValueCollection form)
        {
            Player player = m_World.FindPlayer(form["nickname"]);
            int hours;
            if (player == null || !int.TryParse(form["hours"], out hours))
            {
                return "no_player";
            }
            long seconds = hours * 3600L;
            foreach (SExpeditionTask task in player.Expeditions.taskMap.Values)
            {
                task.timeout -= seconds;
            }
            foreach (Mine mine in m_World.Mines.Values)
            {
                if (mine.Owner == player && mine.Ends != 0)
                {
                    mine.Ends -= seconds;
                    mine.Since -= seconds;
                    mine.ProtectedUntil -= seconds;
                }
            }
            return "success";
        }
    }
}
