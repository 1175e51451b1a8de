using System.Collections.Generic;

namespace GameServer
{
    /// <summary>What friends, chat and mail need of the world: every player, their accounts, who is online, mail ids.</summary>
    public partial class World
    {
        // SMailInfo.type: a system mail (its content is JSON naming a mail.Sheet1 type; it may carry
        // items) or a player's mail.
        public const int MAIL_SYSTEM = 0;
        public const int MAIL_PLAYER = 1;

        private long m_NextMailId = 1;

        public IEnumerable<Player> Players
        {
            get
            {
                foreach (Account account in m_Accounts.Values)
                {
                    if (account.Player != null)
                    {
                        yield return account.Player;
                    }
                }
            }
        }

        /// <summary>The connections of every player online.</summary>
        public IEnumerable<GameSession> Sessions
        {
            get { return m_Online.Values; }
        }

        /// <summary>The name of the player's account: how the friend lists name a player (SFriendInfo.account).</summary>
        public string AccountName(Player player)
        {
            foreach (Account account in m_Accounts.Values)
            {
                if (account.Player == player)
                {
                    return account.Name;
                }
            }
            return string.Empty;
        }

        /// <summary>Puts a mail in a player's box; a player online sees it at once.</summary>
        public void DeliverMail(Player to, SMailInfo mail)
        {
            mail.id = m_NextMailId++;
            to.Mails.Add(mail);
            GameSession session = SessionOf(to);
            if (session != null)
            {
                session.NewMail(mail);
            }
        }

        /// <summary>A system mail of a mail.Sheet1 type (one whose text takes no values) carrying count of an item.</summary>
        public static SMailInfo SystemMail(int mailType, int itemId, int count)
        {
            SMailInfo mail = new SMailInfo();
            mail.type = new EMailType(MAIL_SYSTEM);
            mail.content = "{\"type\":" + mailType + "}";
            SItemInfo item = new SItemInfo();
            item.ID = itemId;
            item.count = count;
            mail.itemVec.Add(item);
            return mail;
        }
    }
}
