namespace GameServer
{
    /// <summary>Tutorial: the client saves the tutorial state it has reached; the next login brings it (SAccountDetailInfo.tutorial).</summary>
    public partial class GameSession
    {
        private void SetPlayerTutorial(uint tutorial)
        {
            m_Player.Tutorial = tutorial;
            Client.On_SetPlayerTutorialResult(tutorial);
        }
    }
}
