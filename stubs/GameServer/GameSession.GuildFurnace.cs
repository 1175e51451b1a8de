namespace GameServer
{
    /// <summary>
    /// The guild's smelting furnace: its level and upgrade materials, and the equipment a member has
    /// in it. The client knows no furnace levels (DataManager fills no furnace table), so the furnace
    /// stays as founded: level 0, nothing to make or break down, nothing in it.
    /// </summary>
    public partial class GameSession
    {
        private void getFurnanceRelateInfo()
        {
            Guild guild = m_Player.Guild;
            Client.On_getFurnanceRelateInfoResult(Error(guild == null ? EServerErrorType.eGuild_JoinGuildFirst : EServerErrorType.eSuccess),
                guild == null ? new GuildFurnaceInfo() : guild.Furnace);
        }

        private void requestMyFurnanceEquipList()
        {
            Client.On_requestMyFurnanceEquipListResult(new MapSFurnanceEquipInfo());
        }
    }
}
