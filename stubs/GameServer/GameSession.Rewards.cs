/*
 * Builds the reward lists from the online-time, level-up, sign-in and achievement tables, marking
 * each entry against the player's state, and answers each claim by trying the error checks in
 * order, with GiveAll last, so items are given only after every earlier check passes and a failed
 * GiveAll reports a full bag. A successful claim is recorded on the player and then
 * SendRewardsGiven pushes money, bags and shop currencies and re-checks achievements. The sign-in
 * list and the sign-in claim both go through SignInStreak, so they agree on the next claimable
 * day. Daily missions are made on first use from s_DailyMissions, keeping only ids found in
 * missions.Sheet1. TrackMission advances them and CommitMissionReq pays out their coins and
 * experience.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    /// <summary>Rewards: online-time gifts, level-up rewards, the daily sign-in and the daily missions.</summary>
    public partial class GameSession
    {
        // Sign-in and level-up reward states (DayRewardStatus, SLevelupRewardInfo.flag).
        private const int REWARD_NOT_REACHED = 0;
        private const int REWARD_CLAIMABLE = 1;
        private const int REWARD_CLAIMED = 2;
        // SDailyMissionTrackInfo.state while under way (complete and claimed are GameEnum.MissionState).
        private const int MISSION_ACCEPTED = 1;
        // achievement.basic CriteriaType this server counts.
        private const int ACHIEVEMENT_CLEAR_STAGE = 1;
        private const int ACHIEVEMENT_OWN_CARDS = 2;

        // The daily missions: missions.Sheet1 holds only their texts, so what each one counts and
        // gives is this server's rule. { mission id, track type, object (0 any), count, exp, coins }.
        private static readonly int[][] s_DailyMissions = new int[][]
        {
            new int[] { 1, GameEnum.MissionTrackType_PVE_Normal, 0, 3, 60, 1000 },
            new int[] { 2, GameEnum.MissionTrackType_SkillLevelUP, 0, 1, 40, 1000 },
            new int[] { 3, GameEnum.MissionTrackType_lottery, 0, 1, 100, 500 },
            new int[] { 4, GameEnum.MissionTrackType_PVP, 0, 3, 60, 1000 },
            new int[] { 5, GameEnum.MissionTrackType_vip, 0, 1, 100, 2000 },
        };

        private void RequestDayOnlineRewardInfo()
        {
            int minutes = m_Player.OnlineMinutes(m_Now);
            SDayOnlineRewardInfo info = new SDayOnlineRewardInfo();
            foreach (Dictionary<string, string> row in m_World.Tables["OnlineReward.reward"].Rows)
            {
                SOnlineOneRewardInfo gift = new SOnlineOneRewardInfo();
                gift.OnlineOneRewardInfoSimple.ID = Table.Int(row, "Id");
                gift.OnlineOneRewardInfoSimple.finishflag = minutes >= Table.Int(row, "Minutes");
                gift.OnlineOneRewardInfoSimple.getflag = m_Player.OnlineRewardsTaken.Contains(gift.OnlineOneRewardInfoSimple.ID);
                info.rewardinfo[gift.OnlineOneRewardInfoSimple.ID] = gift;
            }
            Client.On_UpdateDayOnlineRewardInfo(info);
        }

        private void requestLevelupRewardList()
        {
            Dictionary<int, SLevelupReward> byLevel = new Dictionary<int, SLevelupReward>();
            vectorSLevelupReward list = new vectorSLevelupReward();
            foreach (Dictionary<string, string> row in m_World.Tables["levelupReward.reward"].Rows)
            {
                int level = Table.Int(row, "Level");
                SLevelupReward reward;
                if (!byLevel.TryGetValue(level, out reward))
                {
                    reward = new SLevelupReward();
                    reward.LevelupRewardInfo.levelID = level;
                    reward.LevelupRewardInfo.flag = m_Player.LevelRewardsTaken.Contains(level) ? REWARD_CLAIMED
                        : m_Player.Level >= level ? REWARD_CLAIMABLE : REWARD_NOT_REACHED;
                    byLevel[level] = reward;
                    list.Add(reward);
                }
                AddCount(reward.itemMap, Table.Int(row, "RewardID"), Table.Int(row, "RewardNum"));
            }
            Client.On_SendLevelupRewardList(list);
        }

        /// <summary>
        /// The sign-in days of DayReward.Serial: the days claimed in a row are claimed, the next one is
        /// claimable once a day; a missed day, or a finished row of days, starts over from day 1.
        /// </summary>
        private void requestDailyRewardList()
        {
            SDayReward reward = new SDayReward();
            foreach (Dictionary<string, string> row in m_World.Tables["DayReward.Serial"].Rows)
            {
                int day = Table.Int(row, "Day");
                mapIntInt items;
                if (!reward.itemInfoSimpleMap.TryGetValue(day, out items))
                {
                    items = new mapIntInt();
                    reward.itemInfoSimpleMap[day] = items;
                }
                AddCount(items, Table.Int(row, "RewardID"), Table.Int(row, "RewardNum"));
            }
            int days = reward.itemInfoSimpleMap.Count;
            int claimed = SignInStreak(days);
            bool claimedToday = m_Player.SignInDay == m_Now.Date;
            for (int day = 1; day <= days; day++)
            {
                reward.DayRewardSimple.dayRewardStatusVec.Add(day <= claimed ? REWARD_CLAIMED
                    : day == claimed + 1 && !claimedToday ? REWARD_CLAIMABLE : REWARD_NOT_REACHED);
            }
            // DayReward.Serial names no VIP bonus for any day.
            Client.On_SendDailyRewardList(reward, new mapIntInt());
        }

        /// <summary>The sign-in days that still count today out of a row of the given length.</summary>
        private int SignInStreak(int days)
        {
            DateTime today = m_Now.Date;
            if (m_Player.SignInDay == today)
            {
                return m_Player.SignInDays;
            }
            if (m_Player.SignInDay < today.AddDays(-1) || m_Player.SignInDays >= days)
            {
                return 0;
            }
            return m_Player.SignInDays;
        }

        private void MissionListReq()
        {
            vectorSAcceptMissionRelate list = new vectorSAcceptMissionRelate();
            foreach (SDailyMissionTrackInfo mission in DailyMissions().Values)
            {
                if (mission.trackType == GameEnum.MissionTrackType_vip && mission.state == MISSION_ACCEPTED)
                {
                    mission.nowCount = Math.Min(m_Player.VipLevel, mission.Count);
                    if (mission.nowCount >= mission.Count)
                    {
                        mission.state = (int)GameEnum.MissionState.Complete;
                    }
                }
                SAcceptMissionRelate relate = new SAcceptMissionRelate();
                relate.missionTrack = mission;
                list.Add(relate);
            }
            Client.On_MissionListAck(list);
        }

        /// <summary>Today's daily missions, given out on first use each day.</summary>
        private Dictionary<int, SDailyMissionTrackInfo> DailyMissions()
        {
            if (m_Player.DailyMissions == null)
            {
                m_Player.DailyMissions = new Dictionary<int, SDailyMissionTrackInfo>();
                Table texts = m_World.Tables["missions.Sheet1"];
                foreach (int[] rule in s_DailyMissions)
                {
                    if (texts.Find("ID", rule[0]) == null)
                    {
                        continue;
                    }
                    SDailyMissionTrackInfo mission = new SDailyMissionTrackInfo();
                    mission.missionId = rule[0];
                    mission.trackType = rule[1];
                    mission.objectID = rule[2];
                    mission.Count = rule[3];
                    mission.state = MISSION_ACCEPTED;
                    m_Player.DailyMissions[mission.missionId] = mission;
                }
            }
            return m_Player.DailyMissions;
        }

        /// <summary>
        /// Counts something done towards today's missions that count it; a mission that reaches its
        /// count is complete. Other areas call it as their things are done.
        /// </summary>
        private void TrackMission(int trackType, int amount)
        {
            foreach (SDailyMissionTrackInfo mission in DailyMissions().Values)
            {
                if (mission.trackType != trackType || mission.state != MISSION_ACCEPTED)
                {
                    continue;
                }
                mission.nowCount = Math.Min(mission.nowCount + amount, mission.Count);
                if (mission.nowCount >= mission.Count)
                {
                    mission.state = (int)GameEnum.MissionState.Complete;
                }
                Client.On_UpdateDailyMissionInfo(mission);
            }
        }

        /// <summary>Claims a complete mission: its experience (which may raise the level) and coins.</summary>
        private void CommitMissionReq(int missionID)
        {
            SDailyMissionTrackInfo mission;
            DailyMissions().TryGetValue(missionID, out mission);
            int error = mission == null ? EServerErrorType.eMission_NotFound
                : mission.state == (int)GameEnum.MissionState.Commited ? EServerErrorType.eMission_HaveCommit
                : mission.state != (int)GameEnum.MissionState.Complete ? EServerErrorType.eMission_NotFinish
                : EServerErrorType.eSuccess;
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_CommitMissionAck(missionID, Error(error));
                return;
            }
            int[] rule = Array.Find(s_DailyMissions, r => r[0] == missionID);
            mission.state = (int)GameEnum.MissionState.Commited;
            m_Player.Coin += rule[5];
            Client.On_UpdateDailyMissionInfo(mission);
            SendMoney();
            GainExp(rule[4]);
            Client.On_CommitMissionAck(missionID, Error(EServerErrorType.eSuccess));
        }

        /// <summary>Adds experience and tells the client (a level reached shows the level-up).</summary>
        /// <summary>Takes a reached online-time gift of OnlineReward.reward once a day.</summary>
        private void GetDayOnlineReward(int ID)
        {
            Dictionary<string, string> row = m_World.Tables["OnlineReward.reward"].Find("Id", ID);
            int error = row == null ? EServerErrorType.eDayOnlineRewardError_NoExist
                : m_Player.OnlineRewardsTaken.Contains(ID) ? EServerErrorType.eDayOnlineRewardError_AlreadyGet
                : m_Player.OnlineMinutes(m_Now) < Table.Int(row, "Minutes") ? EServerErrorType.eDayOnlineRewardError_NotFinish
                : GiveAll(RewardItems(new List<Dictionary<string, string>> { row })) ? EServerErrorType.eSuccess : EServerErrorType.eItemError_BagFull;
            vectorInt items = new vectorInt();
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.OnlineRewardsTaken.Add(ID);
                items.Add(Table.Int(row, "RewardID"));
                SendRewardsGiven();
            }
            Client.On_GetDayOnlineRewardResult(Error(error), ID, items);
        }

        /// <summary>Takes the levelupReward.reward rows of a level reached, once.</summary>
        private void GetLevelupReward(int level)
        {
            List<Dictionary<string, string>> rows = m_World.Tables["levelupReward.reward"].Rows.FindAll(r => Table.Int(r, "Level") == level);
            int error = rows.Count == 0 || m_Player.Level < level ? EServerErrorType.eNoLevelUpreward
                : m_Player.LevelRewardsTaken.Contains(level) ? EServerErrorType.eDayRewardError_AlreadyGet
                : GiveAll(RewardItems(rows)) ? EServerErrorType.eSuccess : EServerErrorType.eItemError_BagFull;
            vectorInt items = new vectorInt();
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.LevelRewardsTaken.Add(level);
                rows.ForEach(r => items.Add(Table.Int(r, "RewardID")));
                SendRewardsGiven();
            }
            Client.On_GetLevelupRewardAck(level, items, Error(error));
        }

        /// <summary>Takes today's sign-in day: the next day of the row, once a day.</summary>
        private void GetDayeReward(int dayID)
        {
            List<Dictionary<string, string>> rows = m_World.Tables["DayReward.Serial"].Rows.FindAll(r => Table.Int(r, "Day") == dayID);
            int days = m_World.Tables["DayReward.Serial"].Rows.Select(r => Table.Int(r, "Day")).Distinct().Count();
            int error = m_Player.SignInDay == m_Now.Date ? EServerErrorType.eDayRewardError_AlreadyGet
                : rows.Count == 0 || dayID != SignInStreak(days) + 1 ? EServerErrorType.eDayRewardError_NotComplete
                : GiveAll(RewardItems(rows)) ? EServerErrorType.eSuccess : EServerErrorType.eItemError_BagFull;
            vectorInt items = new vectorInt();
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.SignInDays = dayID;
                m_Player.SignInDay = m_Now.Date;
                rows.ForEach(r => items.Add(Table.Int(r, "RewardID")));
                SendRewardsGiven();
            }
            Client.On_GetDayeRewardAck(dayID, Error(error), items);
        }

        /// <summary>The { RewardID, RewardNum } of reward table rows.</summary>
        private static int[][] RewardItems(List<Dictionary<string, string>> rows)
        {
            return rows.ConvertAll(r => new int[] { Table.Int(r, "RewardID"), Table.Int(r, "RewardNum") }).ToArray();
        }

        /// <summary>After something is given: the purse, the bags, and the achievements it may reach.</summary>
        private void SendRewardsGiven()
        {
            SendMoney();
            SendChanges();
            SendShopCurrencies();
            CheckAchievements();
        }

        /// <summary>
        /// How far an achievement of achievement.basic has come, counted from the player's state: a
        /// stage cleared (type 1, CriteriaEntry the stage), cards owned, not their shards (type 2), or
        /// players who entered this player's invite code (type 35); other criteria are not kept by
        /// this server and stay at 0.
        /// </summary>
        private int AchievementProgress(Dictionary<string, string> row)
        {
            switch (Table.Int(row, "CriteriaType"))
            {
                case ACHIEVEMENT_CLEAR_STAGE: return m_Player.MapStars.ContainsKey(Table.Int(row, "CriteriaEntry")) ? 1 : 0;
                case ACHIEVEMENT_OWN_CARDS: return m_Player.CardBag.iteminfos.Cast<SItemInfo>().Count(item => m_Player.ItemType(item.ID) != Player.ITEM_CARD_SHARD);
                case (int)CriteriaType.CT_InvitePlayer: return m_World.Players.Count(player => player.FriendReferrer == m_Player.Nickname);
                default: return 0;
            }
        }

        private CriteriaProgress Criteria(Dictionary<string, string> row)
        {
            CriteriaProgress progress = new CriteriaProgress();
            progress.ID = Math.Max(1, Table.Int(row, "CriteriaEntry"));
            progress.counter = AchievementProgress(row);
            return progress;
        }

        /// <summary>The login's achievement state: the progress of each criterion and the achievements reached.</summary>
        private void SendAchievements()
        {
            CheckAchievements(false);
            mapCriteriaProgress progress = new mapCriteriaProgress();
            foreach (Dictionary<string, string> row in m_World.Tables["achievement.basic"].Rows)
            {
                CriteriaProgress criteria = Criteria(row);
                progress[criteria.ID] = criteria;
            }
            mapCompletedAchievement reached = new mapCompletedAchievement();
            foreach (KeyValuePair<int, bool> achievement in m_Player.Achievements)
            {
                SCompletedAchievementInfo info = new SCompletedAchievementInfo();
                info.rewardflag = achievement.Value;
                reached[achievement.Key] = info;
            }
            Client.On_SendmapCriteriaProgress(progress);
            Client.On_SendmapCompletedAchievement(reached);
        }

        /// <summary>Marks the achievements now reached and tells the client of their progress.</summary>
        private void CheckAchievements()
        {
            CheckAchievements(true);
        }

        private void CheckAchievements(bool tell)
        {
            foreach (Dictionary<string, string> row in m_World.Tables["achievement.basic"].Rows)
            {
                int id = Table.Int(row, "Id");
                if (m_Player.Achievements.ContainsKey(id))
                {
                    continue;
                }
                CriteriaProgress criteria = Criteria(row);
                if (criteria.counter == 0)
                {
                    continue;
                }
                bool reached = criteria.counter >= Math.Max(1, Table.Int(row, "CriteriaValue"));
                if (reached)
                {
                    m_Player.Achievements[id] = false;
                }
                if (tell)
                {
                    Client.On_UpdateCriteriaProgress(criteria);
                    if (reached)
                    {
                        Client.On_SendCompleteAchievement(Error(EServerErrorType.eSuccess), id, false, Table.Int(row, "RewardID"));
                    }
                }
            }
        }

        /// <summary>Takes the reward (RewardNum of RewardID) of an achievement reached.</summary>
        private void GetCompleteAchievement(int achievementID)
        {
            Dictionary<string, string> row = m_World.Tables["achievement.basic"].Find("Id", achievementID);
            bool taken;
            int error = row == null || !m_Player.Achievements.TryGetValue(achievementID, out taken) ? EServerErrorType.eMission_NotFinish
                : taken ? EServerErrorType.eDayRewardError_AlreadyGet
                : GiveAll(new int[][] { new int[] { Table.Int(row, "RewardID"), Table.Int(row, "RewardNum") } })
                    ? EServerErrorType.eSuccess : EServerErrorType.eItemError_BagFull;
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.Achievements[achievementID] = true;
                SendRewardsGiven();
            }
            Client.On_SendCompleteAchievement(Error(error), achievementID, true, Table.Int(row, "RewardID"));
        }

        private static void AddCount(mapIntInt counts, int id, int count)
        {
            int old;
            counts.TryGetValue(id, out old);
            counts[id] = old + count;
        }
    }
}
