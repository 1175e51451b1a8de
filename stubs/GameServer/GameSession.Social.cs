using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    /// <summary>
    /// Social: friends and friend requests (a player found by nickname; the other side is told at
    /// once when online), helper candidates, the energy friends send each other, and the push switches.
    /// </summary>
    public partial class GameSession
    {
        /// <summary>Strangers offered as helpers beside the friends.</summary>
        private const int HELPER_STRANGERS = 10;

        private static readonly Random s_SocialRandom = new Random();

        private void GetRelationData()
        {
            SRelationInfo relation = new SRelationInfo();
            relation.friendMaxNum = m_Player.FriendMax;
            relation.friendMap = new mapFriendInfos();
            foreach (Player friend in m_Player.FriendList)
            {
                relation.friendMap[m_World.AccountName(friend)] = FriendInfo(friend);
            }
            relation.beApplyMap = new mapFriendApplyInfos();
            foreach (Player applicant in m_Player.Applicants)
            {
                relation.beApplyMap[m_World.AccountName(applicant)] = ApplyInfo(applicant);
            }
            Client.On_GetRelationDataResult(relation);
            foreach (Player friend in m_Player.FriendList)
            {
                SendFriendEnergy(m_Player, friend);
            }
        }

        private void GetCharInfoByNickname(string nickname)
        {
            Player found = m_World.FindPlayer(nickname.Trim());
            Client.On_GetCharInfoByNicknameResult(found == null ? new SFriendApplyInfo() : ApplyInfo(found),
                Error(found == null ? EServerErrorType.eFriendError_NoExist : EServerErrorType.eSuccess));
        }

        /// <summary>
        /// A new player names who invited them: a player's code is their nickname, which is what the
        /// game's invites (Panel_FriendInvite's mail and text) pass on. It is kept as the referrer and
        /// counts toward the inviter's invite achievements (told at once when the inviter is online).
        /// </summary>
        private void InviteFriendCode(string friendcode)
        {
            Player inviter = m_World.FindPlayer(friendcode.Trim());
            int error = inviter == null ? EServerErrorType.eFriendcodeError_NotExist
                : inviter == m_Player ? EServerErrorType.eFriendError_AddSelf
                : EServerErrorType.eSuccess;
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.FriendReferrer = inviter.Nickname;
                GameSession session = m_World.SessionOf(inviter);
                if (session != null)
                {
                    session.CheckAchievements();
                }
            }
            Client.On_InviteFriendCodeResult(Error(error), m_Player.FriendReferrer);
        }

        private void ApplyFriend(string nickname)
        {
            Player target = m_World.FindPlayer(nickname.Trim());
            int error = target == null ? EServerErrorType.eFriendError_NoExist
                : target == m_Player ? EServerErrorType.eFriendError_AddSelf
                : m_Player.FriendList.Contains(target) ? EServerErrorType.eFriendError_AlreadyFriend
                : target.Applicants.Contains(m_Player) ? EServerErrorType.eFriendError_HaveApply
                : m_Player.Applicants.Contains(target) ? EServerErrorType.eFriendError_HaveBeApply
                : FriendsFullError(target);
            Client.On_ApplyFriendResult(target == null ? new SFriendApplyInfo() : ApplyInfo(target), Error(error));
            if (error != EServerErrorType.eSuccess)
            {
                return;
            }
            target.Applicants.Add(m_Player);
            ProtocolGame_ICallbackReceiver other = ClientOf(target);
            if (other != null)
            {
                other.On_NewFriendApplyNotify(ApplyInfo(m_Player));
            }
        }

        private void AcceptFriend(string account)
        {
            Player applicant = FindApplicant(account);
            int error = applicant == null ? EServerErrorType.eFriendError_NotBeApply : FriendsFullError(applicant);
            Client.On_AcceptFriendResult(Error(error), applicant == null ? new SFriendInfo() : FriendInfo(applicant));
            if (error != EServerErrorType.eSuccess)
            {
                return;
            }
            m_Player.Applicants.Remove(applicant);
            applicant.Applicants.Remove(m_Player);
            m_Player.FriendList.Add(applicant);
            applicant.FriendList.Add(m_Player);
            ProtocolGame_ICallbackReceiver other = ClientOf(applicant);
            if (other != null)
            {
                other.On_AddFriendNotify(FriendInfo(m_Player));
            }
        }

        private void RefuseFriend(string account)
        {
            Player applicant = FindApplicant(account);
            if (applicant != null)
            {
                m_Player.Applicants.Remove(applicant);
            }
            Client.On_RefuseFriendResult(account, Error(applicant == null ? EServerErrorType.eFriendError_NotBeApply : EServerErrorType.eSuccess));
        }

        private void DeleteFriend(string account)
        {
            Player friend = m_Player.FriendList.Find(p => m_World.AccountName(p) == account);
            if (friend == null)
            {
                Client.On_DeleteFriendResult(account, Error(EServerErrorType.eFriendError_NotFriend));
                return;
            }
            m_Player.Unfriend(friend);
            friend.Unfriend(m_Player);
            Client.On_DeleteFriendResult(account, Error(EServerErrorType.eSuccess));
            ProtocolGame_ICallbackReceiver other = ClientOf(friend);
            if (other != null)
            {
                other.On_DeleteFriendNotify(m_World.AccountName(m_Player));
            }
        }

        /// <summary>Helper candidates: the friends, then a few other players at random.</summary>
        private void GetRandFriendList()
        {
            mapFriendApplyInfos candidates = new mapFriendApplyInfos();
            foreach (Player friend in m_Player.FriendList)
            {
                candidates[m_World.AccountName(friend)] = ApplyInfo(friend);
            }
            IEnumerable<Player> strangers = m_World.Players.Where(p => p != m_Player && !m_Player.FriendList.Contains(p))
                .OrderBy(p => s_SocialRandom.Next()).Take(HELPER_STRANGERS);
            foreach (Player stranger in strangers)
            {
                candidates[m_World.AccountName(stranger)] = ApplyInfo(stranger);
            }
            Client.On_GetRandFriendListResult(candidates);
        }

        /// <summary>
        /// Sends GameEnum.SendEnergyHopeNum energy to each friend and guild member not sent any yet this
        /// game day (the friend list and the guild member list send the same request).
        /// </summary>
        private void GiveAllEnergy()
        {
            long now = Clock.Unix(m_Now);
            long today = Clock.Unix(m_Now.Date);
            List<Player> friends = EnergyPartners().Where(f => !m_Player.EnergySent.ContainsKey(f) || m_Player.EnergySent[f] < today).ToList();
            if (friends.Count == 0)
            {
                Client.On_GiveAllEnergyResult(Error(EServerErrorType.eFriendError_HaveGiveEnergy));
                return;
            }
            foreach (Player friend in friends)
            {
                m_Player.EnergySent[friend] = now;
                friend.EnergyWaiting[m_Player] = now;
                SendFriendEnergy(friend, m_Player);
                SendMemberEnergy(friend);
            }
            Client.On_GiveAllEnergyResult(Error(EServerErrorType.eSuccess));
        }

        /// <summary>Takes the energy friends sent that has not run out, up to GameEnum.GetEnergyMax gifts a game day.</summary>
        private void GetAllEnergy()
        {
            long now = Clock.Unix(m_Now);
            List<Player> givers = m_Player.EnergyWaiting.Where(w => w.Value + Player.ENERGY_KEEP_SECONDS > now).Select(w => w.Key).ToList();
            int room = GameEnum.GetEnergyMax - m_Player.FriendEnergyGot;
            if (givers.Count == 0 || room <= 0)
            {
                Client.On_GetAllEnergyResult(Error(EServerErrorType.eFriendError_HaveGetEnergy));
                return;
            }
            m_Player.UpdateEnergy(m_Now);
            foreach (Player giver in givers.Take(room))
            {
                m_Player.EnergyWaiting.Remove(giver);
                m_Player.Energy += GameEnum.SendEnergyHopeNum;
                m_Player.FriendEnergyGot++;
                SendFriendEnergy(m_Player, giver);
                SendMemberEnergy(giver);
            }
            SendEnergy();
            Client.On_UpdateFriendEnergyGetNum(m_Player.FriendEnergyGot);
            Client.On_GetAllEnergyResult(Error(EServerErrorType.eSuccess));
        }

        private void selectPushNum(vectorInt pushList)
        {
            m_Player.PushSwitches = pushList;
            Client.On_selectPushNumAck(pushList, Error(EServerErrorType.eSuccess));
        }

        /// <summary>The push switches, which the client reads when it shows them; sent at login.</summary>
        private void SendPushSwitches()
        {
            Client.On_UpdatePushNotificationNum(m_Player.PushSwitches);
        }

        /// <summary>Tells a player (when online) the energy between them and a friend: sent today, and waiting to be taken.</summary>
        private void SendFriendEnergy(Player to, Player friend)
        {
            ProtocolGame_ICallbackReceiver client = ClientOf(to);
            if (client == null)
            {
                return;
            }
            long sent;
            to.EnergySent.TryGetValue(friend, out sent);
            long waiting;
            bool isWaiting = to.EnergyWaiting.TryGetValue(friend, out waiting);
            long until = isWaiting ? waiting + Player.ENERGY_KEEP_SECONDS : 0;
            client.On_UpdateFriendEnergyData(m_World.AccountName(friend), sent, sent > 0 ? GameEnum.SendEnergyHopeNum : 0,
                until, isWaiting ? GameEnum.SendEnergyHopeNum : 0);
        }

        /// <summary>The friends and the other members of the player's guild: those energy goes between.</summary>
        private IEnumerable<Player> EnergyPartners()
        {
            IEnumerable<Player> members = m_Player.Guild == null ? Enumerable.Empty<Player>() : m_Player.Guild.Members.Where(p => p != m_Player);
            return m_Player.FriendList.Union(members);
        }

        /// <summary>When the other is a member of the player's guild: both member rows of the two (On_udpatePlayerUseInfo) anew.</summary>
        private void SendMemberEnergy(Player other)
        {
            if (m_Player.Guild != null && other != m_Player && m_Player.Guild.Members.Contains(other))
            {
                Client.On_udpatePlayerUseInfo(MemberUse(m_Player, other));
                ToPlayer(other, c => c.On_udpatePlayerUseInfo(MemberUse(other, m_Player)));
            }
        }

        /// <summary>eFriendError_FullFriend when this player has no room for a friend, eFriendError_TargetFriendFull when the other has none.</summary>
        private int FriendsFullError(Player other)
        {
            return m_Player.FriendList.Count >= m_Player.FriendMax ? EServerErrorType.eFriendError_FullFriend
                : other.FriendList.Count >= other.FriendMax ? EServerErrorType.eFriendError_TargetFriendFull
                : EServerErrorType.eSuccess;
        }

        private Player FindApplicant(string account)
        {
            return m_Player.Applicants.Find(p => m_World.AccountName(p) == account);
        }

        /// <summary>The reply interface of a player's connection; null when the player is offline.</summary>
        private ProtocolGame_ICallbackReceiver ClientOf(Player player)
        {
            GameSession session = m_World.SessionOf(player);
            return session == null ? null : session.Client;
        }

        private SFriendInfo FriendInfo(Player player)
        {
            SFriendInfo info = new SFriendInfo();
            info.account = m_World.AccountName(player);
            info.nickname = player.Nickname;
            info.level = player.Level;
            info.guildName = player.Guild == null ? string.Empty : player.Guild.Name;
            info.lastLoginTime = m_World.SessionOf(player) != null ? Clock.Unix(m_Now) : player.LastOnline;
            info.leaderCard = player.LeaderCard();
            return info;
        }

        private SFriendApplyInfo ApplyInfo(Player player)
        {
            SFriendApplyInfo info = new SFriendApplyInfo();
            info.account = m_World.AccountName(player);
            info.nickname = player.Nickname;
            info.level = player.Level;
            info.guildName = player.Guild == null ? string.Empty : player.Guild.Name;
            info.leaderCard = player.LeaderCard();
            return info;
        }
    }
}
