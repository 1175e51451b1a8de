using System;

namespace GameServer
{
    /// <summary>Login: the token, the login and the new character, then what the client needs to enter the game.</summary>
    public partial class GameSession
    {
        private const int NICKNAME_MIN = 4;
        private const int NICKNAME_MAX = 16;

        /// <summary>The path without the web login (a typed server address): the named account, made on first use, gets a token.</summary>
        [BeforeLogin]
        private void RequestToken(string userName, int userType)
        {
            if (string.IsNullOrWhiteSpace(userName))
            {
                Client.On_RequestTokenResult(Error(EServerErrorType.eWrongAccountOrPwd), string.Empty);
                return;
            }
            Account account = m_World.FindAccount(userName) ?? m_World.CreateAccount(userName, string.Empty, userType);
            Client.On_RequestTokenResult(Error(EServerErrorType.eSuccess), m_World.IssueToken(account));
        }

        /// <summary>userName is the web login's uid (or the account name on the token path); the token must be the last one issued.</summary>
        [BeforeLogin]
        private void UserLogin(string userName, int userType, string token, int platform, bool isLoggedIn)
        {
            LeaveGame(m_Now);
            Account account = m_World.FindLogin(userName);
            if (account == null || account.Token.Length == 0 || account.Token != token)
            {
                Client.On_UserLoginFailed(Error(EServerErrorType.eInvalidTicket), 0);
                return;
            }
            m_Account = account;
            if (account.Player == null)
            {
                // The client then asks for a nickname (FirstLogin_Panel) and sends UserCreateAccount.
                Client.On_UserLoginFailed(Error(EServerErrorType.ESET_AccountNotExist), 0);
                return;
            }
            EnterGame(account.Player, isLoggedIn);
        }

        [BeforeLogin]
        private void UserCreateAccount(string nickname)
        {
            if (m_Account == null || m_Account.Player != null)
            {
                Client.On_UserCreateAccountResult(Error(EServerErrorType.eGS_InvalidPlayer));
                return;
            }
            int error = NicknameError(nickname, EServerErrorType.ESET_UserExist);
            Client.On_UserCreateAccountResult(Error(error));
            if (error == EServerErrorType.eSuccess)
            {
                EnterGame(m_World.CreatePlayer(m_Account, nickname.Trim(), m_Now), false);
            }
        }

        private void RenameNickname(string nickname)
        {
            int error = NicknameError(nickname, EServerErrorType.eRename_NicknameExist);
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_RenameNicknameFailed(Error(error));
                return;
            }
            m_Player.Nickname = nickname.Trim();
            Client.On_RenameNicknameOK(m_Player.Nickname);
        }

        private void UserLogout()
        {
            LeaveGame(m_Now);
        }

        [BeforeLogin]
        private void Ping()
        {
            Client.On_Pong();
        }

        /// <summary>UI telemetry: the panel the client shows now. No reply.</summary>
        [BeforeLogin]
        private void PushNewUI(string uiName)
        {
            if (m_Player != null)
            {
                m_Player.LastUI = uiName;
                ShowingUI(uiName);
            }
        }

        private int NicknameError(string nickname, int takenError)
        {
            string name = nickname == null ? string.Empty : nickname.Trim();
            if (name.Length < NICKNAME_MIN || name.Length > NICKNAME_MAX || name.IndexOfAny(new char[] { '\t', '\n', '\r' }) >= 0)
            {
                return EServerErrorType.ESET_InvalidName;
            }
            if (m_World.NicknameTaken(name) && (m_Player == null || !string.Equals(m_Player.Nickname, name, StringComparison.OrdinalIgnoreCase)))
            {
                return takenError;
            }
            return EServerErrorType.eSuccess;
        }

        /// <summary>
        /// Logs the player in on this connection (one that was logged in elsewhere is closed) and
        /// sends what a login brings: the account, the server time, money, VIP, energy, bags and teams,
        /// and last the details, on which the client asks for the rest and enters the game.
        /// </summary>
        private void EnterGame(Player player, bool isLoggedIn)
        {
            GameSession other = m_World.SessionOf(player);
            if (other != null && other != this)
            {
                other.Kick(m_Now);
            }
            // A reconnect: the client was logged in before and this server has seen the player play.
            bool reconnected = isLoggedIn && player.Logins > 0;
            m_Player = player;
            m_World.SetOnline(player, this);
            player.LogIn(m_Now);
            player.Logins++;

            SAccountInfo account = new SAccountInfo();
            account.ID = player.Id;
            account.account = m_Account.Name;
            Client.On_UserLoginOK(reconnected, account);
            Client.On_ServerSystemTimeNotify(Clock.Unix(m_Now));
            SendMoney();
            SendVip();
            SendEnergy();
            SendBags();
            SendTeams();
            SendPushSwitches();
            SendShopsAndRewards();
            SendLostIsland();
            SendExpeditions();
            SendBattleModes();
            SendDetails();
        }
    }
}
