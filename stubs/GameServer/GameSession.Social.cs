namespace GameServer
{
    /// <summary>Social: friends and mail.</summary>
    public partial class GameSession
    {
        private void GetRelationData()
        {
            SRelationInfo relation = new SRelationInfo();
            relation.friendMaxNum = m_Player.FriendMax;
            relation.friendMap = m_Player.Friends;
            relation.beApplyMap = m_Player.FriendApplicants;
            Client.On_GetRelationDataResult(relation);
        }

        private void GetPlayerMail()
        {
            Client.On_GetPlayerMailResult(m_Player.Mails);
        }
    }
}
