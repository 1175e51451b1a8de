/*
 * Keeps accounts by name, their players and the online sessions in memory, and hands out uids,
 * player ids and guest names from counters that only go up; no method in this file takes the lock
 * itself.
 */
using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// Everything the server keeps, in memory: the accounts, their players, who is online, and the
    /// game's tables. The login web part and every game connection change it under lock (this).
    /// </summary>
    public partial class World
    {
        public const int ServerId = 1;
        public const string ServerName = "Local";
        public const string ServerHost = "127.0.0.1";

        public readonly Tables Tables;
        public readonly int GamePort;

        private readonly Dictionary<string, Account> m_Accounts = new Dictionary<string, Account>();
        private readonly Dictionary<Player, GameSession> m_Online = new Dictionary<Player, GameSession>();
        private readonly Random m_Random = new Random();
        private long m_NextUid = 100001;
        private long m_NextPlayerId = 1;
        private int m_NextGuest = 1;

        public World(Tables tables, int gamePort)
        {
            Tables = tables;
            GamePort = gamePort;
        }

        public Account FindAccount(string name)
        {
            Account account;
            return name != null && m_Accounts.TryGetValue(name, out account) ? account : null;
        }

        /// <summary>The account a UserLogin names: by uid (the web login path) or by name (the token path).</summary>
        public Account FindLogin(string userName)
        {
            long uid;
            if (long.TryParse(userName, out uid))
            {
                foreach (Account account in m_Accounts.Values)
                {
                    if (account.Uid == uid)
                    {
                        return account;
                    }
                }
            }
            return FindAccount(userName);
        }

        public Account CreateAccount(string name, string password, int userType)
        {
            Account account = new Account();
            account.Uid = m_NextUid++;
            account.Name = name;
            account.Password = password;
            account.UserType = userType;
            // An account already under this name is replaced, not refused.
            m_Accounts[name] = account;
            return account;
        }

        public void RenameAccount(Account account, string name)
        {
            m_Accounts.Remove(account.Name);
            account.Name = name;
            m_Accounts[name] = account;
        }

        public string NewGuestName()
        {
            string name;
            do
            {
                name = "guest" + m_NextGuest++;
            } while (m_Accounts.ContainsKey(name));
            return name;
        }

        public string IssueToken(Account account)
        {
            byte[] bytes = new byte[16];
            m_Random.NextBytes(bytes);
            account.Token = Convert.ToHexString(bytes).ToLowerInvariant();
            return account.Token;
        }

        public bool NicknameTaken(string nickname)
        {
            foreach (Account account in m_Accounts.Values)
            {
                if (account.Player != null && string.Equals(account.Player.Nickname, nickname, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        public Player CreatePlayer(Account account, string nickname, DateTime now)
        {
            account.Player = new Player(m_NextPlayerId++, nickname, Tables, now);
            account.Player.GiveStartItems();
            return account.Player;
        }

        /// <summary>The connection the player is logged in on; null when offline.</summary>
        public GameSession SessionOf(Player player)
        {
            GameSession session;
            return m_Online.TryGetValue(player, out session) ? session : null;
        }

        public void SetOnline(Player player, GameSession session)
        {
            if (session == null)
            {
                m_Online.Remove(player);
            }
            else
            {
                m_Online[player] = session;
            }
        }
    }
}
