using System.Collections.Specialized;

namespace GameServer
{
    /// <summary>
    /// test_player.php, a page of this stand-in only, for tests' own calls: sets a player's figures
    /// (nickname=...&amp;level=...&amp;exp=...&amp;gold=...&amp;coin=...&amp;energy=...&amp;mission=...&amp;pvp=..., each optional but the
    /// nickname; mission is the last normal stage cleared, pvp the arena tries left; points=..., the
    /// PvE event points left to spend), as a player reaches them by playing. The player sees them at the next login.
    /// </summary>
    public partial class LoginWeb
    {
        private string TestPlayer(NameValueCollection form)
        {
            Player player = m_World.FindPlayer(form["nickname"]);
            if (player == null)
            {
                return "no_player";
            }
            int value;
            if (int.TryParse(form["level"], out value))
            {
                player.Level = value;
                player.Exp = 0;
            }
            if (int.TryParse(form["exp"], out value))
            {
                player.Exp = value;
            }
            if (int.TryParse(form["gold"], out value))
            {
                player.Gold = value;
            }
            if (int.TryParse(form["coin"], out value))
            {
                player.Coin = value;
            }
            if (int.TryParse(form["energy"], out value))
            {
                player.Energy = value;
            }
            if (int.TryParse(form["mission"], out value))
            {
                player.Mission = value;
            }
            if (int.TryParse(form["pvp"], out value))
            {
                player.PvpLeftNum = value;
            }
            if (int.TryParse(form["points"], out value))
            {
                player.PveActivity.leftpointNumber = value;
            }
            return "success";
        }
    }
}
