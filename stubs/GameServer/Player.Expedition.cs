namespace GameServer
{
    /// <summary>
    /// Expeditions: the task offered for each star, the tasks under way or done (with the day's and
    /// week's stars and the star rewards taken); a card on an expedition carries flag bit 1.
    /// </summary>
    public partial class Player
    {
        /// <summary>SItemInfo.flag bit of a card away on an expedition.</summary>
        public const int FLAG_EXPEDITION = 1;

        public readonly MapExpeditionReset ExpeditionOffers = new MapExpeditionReset();
        public readonly SExpeditionTaskDB Expeditions = new SExpeditionTaskDB();
        public int NextExpeditionId = 1;
        /// <summary>The game day the day's stars count for.</summary>
        public System.DateTime ExpeditionDay;
    }
}
