/*
 * Serves one player's guild requests: each handler checks membership and job rank, answers its
 * caller with a failed notice carrying the first error found, or else changes the shared Guild and
 * Player objects, may write a history entry, answers with success and pushes the change to other
 * online members through ToGuild and ToPlayer. Joining takes two steps, an application and then an
 * officer's pass, and JoinGuild drops the player's applications to every guild. Donations turn
 * coins or gold into dedication and liveness at the Guild.Donate rates, and levelling up spends
 * that liveness. Dissolving notifies the members before emptying the member list, since ToGuild
 * reaches only current members.
 */
using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// Guild: founding, the guild list and search, applications, members and jobs, the description,
    /// levels, donations, leaving and dissolving, mail to all members, and the history. The daily
    /// events and the boss are in GameSession.GuildEvents.cs, the rest in the other GameSession.Guild*.cs.
    /// What changes a guild is told to its online members as the client's notices.
    /// </summary>
    public partial class GameSession
    {
        private const int GUILD_NAME_MAX = 16;
        private const int GUILD_LIST_PAGE = 20;
        private const int GUILD_HISTORY_PAGE = 10;
        // Guild.Donate rows of a gold and of a coin donation.
        private const int DONATE_GOLD = 100000;
        private const int DONATE_COIN = 99999;
        // Panel_GuildHistory's entry types.
        private const int HISTORY_JOIN = 0;
        private const int HISTORY_EXIT = 1;
        private const int HISTORY_FIRE = 2;
        private const int HISTORY_JOB = 3;
        private const int HISTORY_DONATE_COIN = 10;
        private const int HISTORY_DONATE_GOLD = 11;
        private const int HISTORY_LEVEL_UP = 12;
        private const int HISTORY_LEADER = 13;

        /// <summary>Sends a notice to every online member of the guild but one.</summary>
        private void ToGuild(Guild guild, Action<ProtocolGame_ICallbackReceiver> notice, Player except = null)
        {
            foreach (Player member in guild.Members.ToArray())
            {
                if (member != except)
                {
                    ToPlayer(member, notice);
                }
            }
        }

        private void ToPlayer(Player player, Action<ProtocolGame_ICallbackReceiver> notice)
        {
            GameSession session = m_World.SessionOf(player);
            if (session != null)
            {
                notice(session.Client);
            }
        }

        /// <summary>The player's job when in a guild and holding at least the given job; else the error code.</summary>
        private int GuildRightError(int job)
        {
            if (m_Player.Guild == null)
            {
                return EServerErrorType.eGuild_JoinGuildFirst;
            }
            return m_Player.GuildJob >= job ? EServerErrorType.eSuccess : EServerErrorType.eGuild_NoAuthorization;
        }

        /// <summary>
        /// The guild's data comes first: the client opens the guild as soon as it has the id, and
        /// picks the guild home over the "no guild" page by the data it holds.
        /// </summary>
        private void Guild_RequestGuildId()
        {
            if (m_Player.Guild != null)
            {
                GuildDataRequest();
            }
            Client.On_PostGuildId(m_Player.Guild == null ? 0 : (ulong)m_Player.Guild.Id);
        }

        private void GuildDataRequest()
        {
            Guild guild = m_Player.Guild;
            if (guild == null)
            {
                Client.On_PostGuildId(0);
                return;
            }
            Client.On_GuildDataResults(guild.Property(), guild.MemberInfos(m_Now), guild.Furnace);
            Client.On_GuildDailyLiveness_update(GuildDailyLiveness(guild), m_Player.GuildDailyLiveness);
        }

        private void GuildApplicantListRequest()
        {
            if (m_Player.Guild != null)
            {
                Client.On_GuildApplicantListResults(m_Player.Guild.ApplicantInfos());
            }
        }

        private void GuildCreateRequest(string name, int badge)
        {
            name = (name ?? string.Empty).Trim();
            int error = m_Player.Guild != null ? EServerErrorType.eGuild_HaveGuild
                : m_Player.Level < GameEnum.OPEN_Guild_LEVEL ? EServerErrorType.eGuild_NotEnoughtLevelLimit
                : name.Length == 0 ? EServerErrorType.eGuild_NameEmpty
                : name.Length > GUILD_NAME_MAX ? EServerErrorType.eGuild_NameSoLong
                : m_World.FindGuild(name) != null ? EServerErrorType.eGuild_NameExists
                : m_Player.Gold < GameEnum.GuildCreateCost ? EServerErrorType.eGuild_NotEnoughtGold
                : EServerErrorType.eSuccess;
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_GuildCreateFailed(Error(error));
                return;
            }
            m_Player.Gold -= GameEnum.GuildCreateCost;
            SendMoney();
            Guild guild = m_World.CreateGuild(name, badge);
            JoinGuild(guild, m_Player, Guild.JOB_LEADER);
            Client.On_GuildCreateSucceed(guild.Property(), m_Player.GuildMember(m_Now));
        }

        /// <summary>The player becomes a member; the applications to any guild end.</summary>
        private void JoinGuild(Guild guild, Player player, int job)
        {
            foreach (Guild other in m_World.Guilds)
            {
                if (other.Applicants.Remove(player))
                {
                    ToGuild(other, c => c.On_GuildRemoveApplicantInfo(player.Id));
                }
            }
            player.Guild = guild;
            player.GuildJob = job;
            guild.Members.Add(player);
        }

        /// <summary>A page of the guilds, the strongest first, from the given position.</summary>
        private void GuildRefreshRequest(int Type, int count)
        {
            List<Guild> guilds = new List<Guild>(m_World.Guilds);
            guilds.Sort((a, b) => b.Power.CompareTo(a.Power));
            vectorGuildInfos page = new vectorGuildInfos();
            for (int i = Math.Max(0, count); i < guilds.Count && page.Count < GUILD_LIST_PAGE; i++)
            {
                page.Add(guilds[i].Info());
            }
            Client.On_GuildRefreshResults(Type, page, guilds.Count);
        }

        private void GuildSearchRequest(string name)
        {
            Guild guild = m_World.FindGuild((name ?? string.Empty).Trim());
            if (guild == null)
            {
                Client.On_GuildSearchFailed(Error(EServerErrorType.eGuild_NotThisGuild));
                return;
            }
            Client.On_GuildSearchSucceed(guild.Info());
        }

        private void GuildJoinRequest(long GuildId)
        {
            Guild guild = m_World.FindGuild(GuildId);
            int error = m_Player.Guild != null ? EServerErrorType.eGuild_HaveGuild
                : m_Player.Level < GameEnum.OPEN_Guild_LEVEL ? EServerErrorType.eGuild_NotEnoughtLevelLimit
                : guild == null ? EServerErrorType.eGuild_NotThisGuild
                : guild.IsFull ? EServerErrorType.eGuild_ThisGuildHasEnought
                : guild.Applicants.Contains(m_Player) ? EServerErrorType.eGuild_HasJoinRequest
                : EServerErrorType.eSuccess;
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_GuildJoinFailed(Error(error));
                return;
            }
            guild.Applicants.Add(m_Player);
            Client.On_GuildJoinSucceed();
            GuildApplicantInfo applicant = m_Player.GuildApplicant();
            ToGuild(guild, c => c.On_GuildNewApplicantCame(applicant));
        }

        private void GuildJoinOfPass(long ApplicantId)
        {
            Guild guild = m_Player.Guild;
            int error = GuildRightError(Guild.JOB_OFFICER);
            Player applicant = error == EServerErrorType.eSuccess ? guild.Find(guild.Applicants, ApplicantId) : null;
            if (error == EServerErrorType.eSuccess)
            {
                error = applicant == null ? EServerErrorType.eGuild_RequestNotExists
                    : applicant.Guild != null ? EServerErrorType.eGuild_HaveGuild
                    : guild.IsFull ? EServerErrorType.eGuild_ThisGuildHasEnought
                    : EServerErrorType.eSuccess;
            }
            if (error != EServerErrorType.eSuccess)
            {
                if (error == EServerErrorType.eGuild_HaveGuild)
                {
                    guild.Applicants.Remove(applicant);
                    ToGuild(guild, c => c.On_GuildApplicantInvalid(ApplicantId));
                }
                Client.On_GuildJoinPassFailed(Error(error));
                return;
            }
            JoinGuild(guild, applicant, Guild.JOB_MEMBER);
            guild.Record(m_Now, HISTORY_JOIN, "who", applicant.Nickname);
            Client.On_GuildJoinPassSucceed(ApplicantId);
            GuildMemberInfo member = applicant.GuildMember(m_Now);
            ToGuild(guild, c => c.On_GuildNewMemberCame(member), applicant);
            GuildProperty property = guild.Property();
            vectorGuildMemberInfos members = guild.MemberInfos(m_Now);
            ToPlayer(applicant, c => c.On_GuildJoinPassed(property, members));
        }

        private void GuildJoinOfReject(long ApplicantId)
        {
            Guild guild = m_Player.Guild;
            int error = GuildRightError(Guild.JOB_OFFICER);
            Player applicant = error == EServerErrorType.eSuccess ? guild.Find(guild.Applicants, ApplicantId) : null;
            if (error == EServerErrorType.eSuccess && applicant == null)
            {
                error = EServerErrorType.eGuild_RequestNotExists;
            }
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_GuildJoinRejectFailed(Error(error));
                return;
            }
            guild.Applicants.Remove(applicant);
            Client.On_GuildJoinRejectSucceed(ApplicantId);
            ToGuild(guild, c => c.On_GuildRemoveApplicantInfo(ApplicantId), m_Player);
        }

        private void GuildSetDescription(string description)
        {
            int error = GuildRightError(Guild.JOB_OFFICER);
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_GuildSetDescriptionFailed(Error(error));
                return;
            }
            Guild guild = m_Player.Guild;
            guild.Description = description ?? string.Empty;
            Client.On_GuildSetDescriptionSucceed();
            ToGuild(guild, c => c.On_GuildDescription_Update(guild.Description));
        }

        /// <summary>The leader spends the level's NeedExp of liveness on the next level.</summary>
        private void GuildLeaveUp()
        {
            Guild guild = m_Player.Guild;
            int error = GuildRightError(Guild.JOB_LEADER);
            int cost = 0;
            if (error == EServerErrorType.eSuccess)
            {
                cost = Table.Int(guild.LevelRow(), "NeedExp");
                error = cost < 0 || m_World.Tables["Guild.Level"].Find("Level", guild.Level + 1) == null ? EServerErrorType.eGuild_LevelHasMax
                    : guild.Liveness < cost ? EServerErrorType.eGuild_NotEnoughtLiveness
                    : EServerErrorType.eSuccess;
            }
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_GuildLeaveUpFailed(Error(error));
                return;
            }
            guild.Liveness -= cost;
            guild.Level++;
            guild.Record(m_Now, HISTORY_LEVEL_UP, "who", m_Player.Nickname, "level", guild.Level);
            Client.On_GuildLeaveUpSucceed();
            ToGuild(guild, c =>
            {
                c.On_GuildLivenessUpdateNotify(guild.Liveness);
                c.On_GuildLeaveUpNotify(guild.Level, cost);
            });
        }

        private void GuildDonationMoneyRequest(int num)
        {
            int error = Donate(DONATE_COIN, num, m_Player.Coin, EServerErrorType.eGuild_NotEnoughtMoney);
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_GuildDonationMoneyFailed(Error(error));
            }
        }

        private void GuildDonationGoldRequest(int num)
        {
            int error = Donate(DONATE_GOLD, num, m_Player.Gold, EServerErrorType.eGuild_NotEnoughtGold);
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_GuildDonationGoldFailed(Error(error));
            }
        }

        /// <summary>
        /// Gives coins or gold to the guild: the Guild.Donate row turns each unit into the player's
        /// dedication (Contribution) and the guild's liveness (Liveness).
        /// </summary>
        private int Donate(int row, int num, int owned, int notEnough)
        {
            Guild guild = m_Player.Guild;
            if (guild == null)
            {
                return EServerErrorType.eGuild_JoinGuildFirst;
            }
            if (num <= 0 || num > owned)
            {
                return notEnough;
            }
            Dictionary<string, string> rates = m_World.Tables["Guild.Donate"].Find("ID", row);
            int dedicate = (int)(num * Rate(rates, "Contribution"));
            int liveness = (int)(num * Rate(rates, "Liveness"));
            if (row == DONATE_GOLD)
            {
                m_Player.Gold -= num;
                guild.Record(m_Now, HISTORY_DONATE_GOLD, "who", m_Player.Nickname, "gold", num, "getSelf", dedicate, "getGuild", liveness);
                Client.On_GuildDonationGoldSucceed(num, dedicate);
            }
            else
            {
                m_Player.Coin -= num;
                guild.Record(m_Now, HISTORY_DONATE_COIN, "who", m_Player.Nickname, "money", num, "getSelf", dedicate, "getGuild", liveness);
                Client.On_GuildDonationMoneySucceed(num, dedicate);
            }
            SendMoney();
            AddDedicate(dedicate);
            AddGuildLiveness(liveness);
            return EServerErrorType.eSuccess;
        }

        private static float Rate(Dictionary<string, string> row, string column)
        {
            float rate;
            return row != null && float.TryParse(row[column], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out rate) ? rate : 0;
        }

        /// <summary>The player gains dedication (a negative amount spends it).</summary>
        private void AddDedicate(int dedicate)
        {
            m_Player.GuildDedicate += dedicate;
            if (dedicate > 0)
            {
                m_Player.GuildDedicateAll += dedicate;
            }
            Client.On_Guild_DedicateUpdate(m_Player.GuildDedicate);
        }

        /// <summary>The player brings liveness to the guild: its total and today's, and the player's own today.</summary>
        private void AddGuildLiveness(int liveness)
        {
            Guild guild = m_Player.Guild;
            guild.Liveness += liveness;
            m_Player.AddGuildDailyLiveness(liveness);
            long today = GuildDailyLiveness(guild);
            foreach (Player member in guild.Members)
            {
                long self = member.GuildDailyLiveness;
                ToPlayer(member, c =>
                {
                    c.On_GuildMemberBehaviorNotify(m_Player.Id, (uint)m_Player.GuildDedicate, (uint)guild.Liveness);
                    c.On_GuildDailyLiveness_update(today, self);
                });
            }
        }

        /// <summary>The liveness the members brought today.</summary>
        private static long GuildDailyLiveness(Guild guild)
        {
            long liveness = 0;
            foreach (Player member in guild.Members)
            {
                liveness += member.GuildDailyLiveness;
            }
            return liveness;
        }

        private void GuildSetMemberJob(long MemberId, EGuildJobType job)
        {
            Guild guild = m_Player.Guild;
            int error = GuildRightError(Guild.JOB_LEADER);
            Player member = error == EServerErrorType.eSuccess ? guild.Find(guild.Members, MemberId) : null;
            if (error == EServerErrorType.eSuccess)
            {
                error = member == null || member == m_Player ? EServerErrorType.eGuild_NotThisMan
                    : job.Get() < Guild.JOB_MEMBER || job.Get() >= Guild.JOB_LEADER ? EServerErrorType.eGuild_NoAuthorization
                    : EServerErrorType.eSuccess;
            }
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_GuildSetJobFailed(Error(error));
                return;
            }
            member.GuildJob = job.Get();
            guild.Record(m_Now, HISTORY_JOB, "who", m_Player.Nickname, "object", member.Nickname, "jobIndex", member.GuildJob);
            Client.On_GuildSetJobSucceed(MemberId, job);
            ToGuild(guild, c => c.On_GuildMemberUpdate_Job(MemberId, job), m_Player);
        }

        private void GuildFireMemberRequest(long MemberId)
        {
            Guild guild = m_Player.Guild;
            int error = GuildRightError(Guild.JOB_OFFICER);
            Player member = error == EServerErrorType.eSuccess ? guild.Find(guild.Members, MemberId) : null;
            if (error == EServerErrorType.eSuccess)
            {
                error = member == null ? EServerErrorType.eGuild_NotThisMan
                    : member.GuildJob >= m_Player.GuildJob ? EServerErrorType.eGuild_NoAuthorization
                    : EServerErrorType.eSuccess;
            }
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_GuildFireFailed(Error(error));
                return;
            }
            ToGuild(guild, c => c.On_GuildMemberFire(MemberId), m_Player);
            LeaveGuild(member);
            guild.Record(m_Now, HISTORY_FIRE, "who", m_Player.Nickname, "object", member.Nickname);
            Client.On_GuildFireSucceed(MemberId);
        }

        private static void LeaveGuild(Player member)
        {
            member.Guild.Members.Remove(member);
            member.Guild = null;
            member.GuildJob = Guild.JOB_MEMBER;
        }

        private void GuildLeaderTransfe(long MemberId)
        {
            Guild guild = m_Player.Guild;
            int error = GuildRightError(Guild.JOB_LEADER);
            Player member = error == EServerErrorType.eSuccess ? guild.Find(guild.Members, MemberId) : null;
            if (error == EServerErrorType.eSuccess && (member == null || member == m_Player))
            {
                error = EServerErrorType.eGuild_NotThisMan;
            }
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_GuildLeaderTransfeFailed(Error(error));
                return;
            }
            member.GuildJob = Guild.JOB_LEADER;
            m_Player.GuildJob = Guild.JOB_MEMBER;
            guild.Record(m_Now, HISTORY_LEADER, "who", m_Player.Nickname, "object", member.Nickname);
            Client.On_GuildLeaderTransfeSucceed();
            ToGuild(guild, c => c.On_GuildLeaderTransfeNotify(m_Player.Id, MemberId));
        }

        /// <summary>A member leaves; the leader can't while others remain (the guild is dissolved instead).</summary>
        private void GuildExit()
        {
            Guild guild = m_Player.Guild;
            int error = guild == null ? EServerErrorType.eGuild_JoinGuildFirst
                : m_Player.GuildJob == Guild.JOB_LEADER ? EServerErrorType.eGuild_NoAuthorization
                : EServerErrorType.eSuccess;
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_GuildExitFailed(Error(error));
                return;
            }
            LeaveGuild(m_Player);
            guild.Record(m_Now, HISTORY_EXIT, "who", m_Player.Nickname);
            Client.On_GuildExitSucceed();
            ToGuild(guild, c => c.On_GuildMemberLeave(m_Player.Id));
        }

        private void GuildTerminate()
        {
            Guild guild = m_Player.Guild;
            int error = GuildRightError(Guild.JOB_LEADER);
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_GuildTerminateFailed(Error(error));
                return;
            }
            Client.On_GuildTerminateSucceed();
            ToGuild(guild, c => c.On_GuildTerminateNotify());
            foreach (Player member in guild.Members.ToArray())
            {
                LeaveGuild(member);
            }
            guild.Applicants.Clear();
            m_World.Guilds.Remove(guild);
        }

        /// <summary>An officer's mail to every other member.</summary>
        private void Guild_SendMailToAll(string content)
        {
            int error = GuildRightError(Guild.JOB_OFFICER);
            if (error == EServerErrorType.eSuccess && (content ?? string.Empty).Trim().Length == 0)
            {
                error = EServerErrorType.eMailError_MailParamError;
            }
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_Guild_SendMailToAll_failed(Error(error));
                return;
            }
            foreach (Player member in m_Player.Guild.Members)
            {
                if (member != m_Player)
                {
                    SMailInfo mail = new SMailInfo();
                    mail.type = new EMailType(World.MAIL_PLAYER);
                    mail.senderID = (int)m_Player.Id;
                    mail.senderName = m_Player.Nickname;
                    mail.recvName = member.Nickname;
                    mail.title = m_Player.Guild.Name;
                    mail.content = content;
                    m_World.DeliverMail(member, mail);
                }
            }
            Client.On_Guild_SendMailToAll_succeed();
        }

        /// <summary>
        /// A page of the history, newest first: type 2 the entries before the given time (0: the
        /// newest), type 1 the entries after it.
        /// </summary>
        private void GuildDynamicRequest(long time, int type)
        {
            vectorGuildDynamicInfos page = new vectorGuildDynamicInfos();
            Guild guild = m_Player.Guild;
            if (guild != null)
            {
                List<GuildDynamicInfo> entries = guild.History.FindAll(e => type == 1 ? e.Time > time : time == 0 || e.Time < time);
                entries.Reverse();
                int first = type == 1 ? Math.Max(0, entries.Count - GUILD_HISTORY_PAGE) : 0;
                for (int i = first; i < entries.Count && page.Count < GUILD_HISTORY_PAGE; i++)
                {
                    page.Add(entries[i]);
                }
            }
            Client.On_GuildDynamicResults(page);
        }
    }
}
