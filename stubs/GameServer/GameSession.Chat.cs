/*
 * ChatRequest collects receivers by chat type (every session's player, the guild's members, or one
 * named player), answers On_ChatFailed on a bad type or receiver, and otherwise sends the line to
 * each receiver that has a client.
 */
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// Chat: a world line goes to everyone online and a guild line to the guild's members online, the
    /// sender among them; a private line goes to its receiver only (the client shows its own copy).
    /// </summary>
    public partial class GameSession
    {
        private void ChatRequest(EChatType chatType, string receiverName, int itemID, string chatMsg)
        {
            List<Player> receivers = new List<Player>();
            int error = EServerErrorType.eSuccess;
            switch (chatType.Get())
            {
                case EChatType.ECT_World:
                    foreach (GameSession session in m_World.Sessions)
                    {
                        receivers.Add(session.m_Player);
                    }
                    break;
                case EChatType.ECT_Guild:
                    if (m_Player.Guild == null)
                    {
                        error = EServerErrorType.eGS_ChatTypeError;
                        break;
                    }
                    receivers.AddRange(m_Player.Guild.Members);
                    break;
                case EChatType.ECT_Friend:
                    Player target = m_World.FindPlayer(receiverName.Trim());
                    error = target == null ? EServerErrorType.eFriendError_NoExist
                        : m_World.SessionOf(target) == null ? EServerErrorType.eFriendError_Offline
                        : EServerErrorType.eSuccess;
                    receivers.Add(target);
                    break;
                default:
                    error = EServerErrorType.eGS_ChatTypeError;
                    break;
            }
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_ChatFailed(Error(error));
                return;
            }
            foreach (Player receiver in receivers)
            {
                ProtocolGame_ICallbackReceiver client = ClientOf(receiver);
                if (client != null)
                {
                    client.On_ChatResponse(chatType, m_Player.Nickname, chatMsg);
                }
            }
        }
    }
}
