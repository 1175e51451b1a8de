namespace GameServer
{
    /// <summary>Mines: the player's own mines, the mines helped in, and the invitations.</summary>
    public partial class GameSession
    {
        private void requestMyAllMineData()
        {
            PlayerManageMineHoleInfo manage = new PlayerManageMineHoleInfo();
            manage.attackMoney = m_Player.MineMoney;
            Client.On_sendServerMineHoleListResult(m_Player.Mines, manage);
        }

        private void requestMyInviteInfo()
        {
            Client.On_sendMyMineHoleInviteInfoList(m_Player.MineInvites);
        }

        private void requestMyAssistantMineInfo()
        {
            Client.On_sendMyAssistantMineInfoList(m_Player.AssistedMines);
        }
    }
}
