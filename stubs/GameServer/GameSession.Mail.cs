namespace GameServer
{
    /// <summary>
    /// Mail: the mail box, mail between players (to a nickname; it reaches the receiver at once when
    /// online), reading, taking a system mail's items, deleting.
    /// </summary>
    public partial class GameSession
    {
        // SMailInfo.state: 0 unread.
        private const int MAIL_READ = 1;

        private void GetPlayerMail()
        {
            Client.On_GetPlayerMailResult(m_Player.Mails);
        }

        /// <summary>A player's mail: text only (the client attaches no gold or items).</summary>
        private void SendMail(SMailInfo mailInfo, vectorInt goldList)
        {
            Player to = m_World.FindPlayer(mailInfo.recvName.Trim());
            int error = mailInfo.content.Trim().Length == 0 ? EServerErrorType.eMailError_MailParamError
                : to == null ? EServerErrorType.eMailError_MailPlayerNotExist
                : to == m_Player ? EServerErrorType.eMailError_MailCannotToSelf
                : EServerErrorType.eSuccess;
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_SendMailResult(Error(error), mailInfo);
                return;
            }
            SMailInfo mail = new SMailInfo();
            mail.type = new EMailType(World.MAIL_PLAYER);
            mail.senderID = (int)m_Player.Id;
            mail.senderName = m_Player.Nickname;
            mail.recvName = to.Nickname;
            mail.title = mailInfo.title;
            mail.content = mailInfo.content;
            m_World.DeliverMail(to, mail);
            Client.On_SendMailResult(Error(EServerErrorType.eSuccess), mail);
        }

        private void OpenMail(long mailID)
        {
            SMailInfo mail = FindMail(mailID);
            if (mail != null)
            {
                mail.state = new EMailState(MAIL_READ);
            }
        }

        /// <summary>Gives a mail's items. Items that find no room in their bag stay in the mail (eItemError_BagFull).</summary>
        private void GetMailAll(long mailID)
        {
            SMailInfo mail = FindMail(mailID);
            if (mail == null || mail.itemVec.Count == 0)
            {
                Client.On_GetMailAllResult(mailID, Error(mail == null ? EServerErrorType.eMailError_MailNotExist : EServerErrorType.eMailError_MailStateError));
                return;
            }
            while (mail.itemVec.Count > 0 && m_Player.GiveItem(((SItemInfo)mail.itemVec[0]).ID, ((SItemInfo)mail.itemVec[0]).count))
            {
                mail.itemVec.RemoveAt(0);
            }
            SendMoney();
            SendBags();
            Client.On_GetMailAllResult(mailID, Error(mail.itemVec.Count == 0 ? EServerErrorType.eSuccess : EServerErrorType.eItemError_BagFull));
        }

        /// <summary>Deletes a mail; a system mail only once its items are taken.</summary>
        private void DeleteMail(long mailID)
        {
            SMailInfo mail = FindMail(mailID);
            int error = mail == null ? EServerErrorType.eMailError_MailNotExist
                : mail.itemVec.Count > 0 ? EServerErrorType.eMailError_MailStateError
                : EServerErrorType.eSuccess;
            vectorUint64 deleted = new vectorUint64();
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.Mails.Remove(mail);
                deleted.Add((ulong)mailID);
            }
            Client.On_DeleteMailResult(Error(error), deleted);
        }

        /// <summary>Shows a mail that has just been put in this player's box.</summary>
        public void NewMail(SMailInfo mail)
        {
            vectorMailInfos mails = new vectorMailInfos();
            mails.Add(mail);
            Client.On_RecvNewMail(mails);
        }

        private SMailInfo FindMail(long mailID)
        {
            foreach (SMailInfo mail in m_Player.Mails)
            {
                if (mail.id == mailID)
                {
                    return mail;
                }
            }
            return null;
        }
    }
}
