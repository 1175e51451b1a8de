namespace GameServer
{
    /// <summary>
    /// The guild auction: members bid their dedication on the guild's lots. The client never asks for
    /// the lots; they are sent when it shows the market. A bid is paid at once and the bid it beats is
    /// given back; the new price goes to every online member.
    /// </summary>
    public partial class GameSession
    {
        /// <summary>PanelManagerCtrl.BringIn tells the server the panel's name cut to 10 characters.</summary>
        private const string GUILD_MARKET_UI = "GuildMarke";

        private void ShowingUI(string uiName)
        {
            if (uiName == GUILD_MARKET_UI && m_Player.Guild != null)
            {
                vectorGuildAuctionItems lots = new vectorGuildAuctionItems();
                lots.AddRange(m_Player.Guild.Auction);
                Client.On_GuildGetAuctionItemListSucceed(lots);
            }
        }

        /// <summary>ItemId is the lot's id; the price is the whole bid, above the lot's price.</summary>
        private void GuildAuctionPrice(long ItemId, int Price)
        {
            Guild guild = m_Player.Guild;
            GuildAuctionItem lot = guild == null ? null : guild.Auction.Find(l => l.Id == ItemId);
            Player outbid = null;
            int error = guild == null ? EServerErrorType.eGuild_JoinGuildFirst
                : lot == null ? EServerErrorType.eGuild_AuctionNoThisItem
                : guild.AuctionBidders.TryGetValue(lot.Id, out outbid) && outbid == m_Player ? EServerErrorType.eGuild_AuctionHasPrice
                : Price <= lot.Price ? EServerErrorType.eGuild_AuctionPriceSoLow
                : Price > m_Player.GuildDedicate ? EServerErrorType.eGuild_AuctionNotEnoughtDedicate
                : EServerErrorType.eSuccess;
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_GuildAuctionPriceFailed(ItemId, Error(error));
                return;
            }
            if (outbid != null)
            {
                outbid.GuildDedicate += lot.Price;
                ToPlayer(outbid, c => c.On_Guild_DedicateUpdate(outbid.GuildDedicate));
            }
            lot.Price = Price;
            guild.AuctionBidders[lot.Id] = m_Player;
            m_Player.GuildDedicate -= Price;
            Client.On_GuildAuctionPriceSucceed(lot.Id, Price, m_Player.Id);
            Client.On_Guild_DedicateUpdate(m_Player.GuildDedicate);
            // The market finds the row to reprice by the item's table id, not the lot's.
            ToGuild(guild, c => c.On_GuildAuctionItemNewPriceNotify(lot.ItemId, Price, m_Player.Id));
        }
    }
}
