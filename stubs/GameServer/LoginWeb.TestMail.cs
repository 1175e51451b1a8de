using System.Collections.Specialized;

namespace GameServer
{
    /// <summary>
    /// test_mail.php, a page of this stand-in only, for tests' own calls: puts a system mail carrying
    /// an item (nickname=...&amp;item=...&amp;count=...) in a player's box, as the game's rewards come.
    /// </summary>
    public partial class LoginWeb
    {
        private string TestMail(NameValueCollection form)
        {
            Player player = m_World.FindPlayer(form["nickname"]);
            int item;
            int count;
            if (player == null || !int.TryParse(form["item"], out item) || !int.TryParse(form["count"], out count))
            {
                return "no_player";
            }
            m_World.DeliverMail(player, World.SystemMail(0, item, count));
            return "success";
        }
    }
}
