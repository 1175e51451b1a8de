namespace GameServer
{
    /// <summary>
    /// test_auction.php, a page of this stand-in only, for tests' own calls: puts a lot up in a guild's
    /// auction (guild=...&amp;item=...&amp;price=..., the opening price). Nothing in the client tells
    /// where lots come from, so this is the only way they appear.
    /// </summary>
    public partial class LoginWeb
    {
        private string TestAuction(System.Collections.Specialized.NameValueCollection form)
        {
            Guild guild = m_World.FindGuild(form["guild"] ?? string.Empty);
            GuildAuctionItem lot = new GuildAuctionItem();
            if (guild == null || !int.TryParse(form["item"], out lot.ItemId) || !int.TryParse(form["price"], out lot.Price))
            {
                return "no_guild";
            }
            lot.Id = m_World.NewGuildEventId();
            guild.Auction.Add(lot);
            return "success";
        }
    }
}
