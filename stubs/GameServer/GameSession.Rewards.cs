using System;
using System.Collections.Generic;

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

        // The daily missions: missions.Sheet1 holds only their texts, so what each one counts is this
        // server's rule. { mission id, track type, object (0 any), count }.
        private static readonly int[][] s_DailyMissions = new int[][]
        {
            new int[] { 1, GameEnum.MissionTrackType_PVE_Normal, 0, 3 },
            new int[] { 2, GameEnum.MissionTrackType_SkillLevelUP, 0, 1 },
            new int[] { 3, GameEnum.MissionTrackType_lottery, 0, 1 },
            new int[] { 4, GameEnum.MissionTrackType_PVP, 0, 3 },
            new int[] { 5, GameEnum.MissionTrackType_vip, 0, 1 },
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
            vectorSAcceptMissionRelate list = new vectorSAcceptMissionRelate();
            foreach (SDailyMissionTrackInfo mission in m_Player.DailyMissions.Values)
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

        private static void AddCount(mapIntInt counts, int id, int count)
        {
            int old;
            counts.TryGetValue(id, out old);
            counts[id] = old + count;
        }
    }
}
