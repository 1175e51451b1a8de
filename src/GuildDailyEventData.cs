// The guild liveness table's row type lives in DataCenter; most callers name it without the
// namespace, so the alias makes both spellings the same type.
global using GuildDailyEventData = DataCenter.GuildDailyEventData;

namespace DataCenter
{
    /// <summary>
    /// One row of Guild.GuildDailyEvent: something the guild's daily liveness opens. Columns: 0 ID,
    /// 1 EventId (1 a reward box, 2 the guild boss, 3 a guild expedition), 2 NeedPoints (liveness
    /// needed), 3 Index (the box's shop index), 4 PropID (the box's item, or the expedition's
    /// star).
    /// </summary>
    public class GuildDailyEventData
    {
        public GuildDailyEventData(string[] itemInfoList)
        {
            ID = int.Parse(itemInfoList[0]);
            EventId = int.Parse(itemInfoList[1]);
            m_NeedPoints = long.Parse(itemInfoList[2]);
            Index = int.Parse(itemInfoList[3]);
            PropID = int.Parse(itemInfoList[4]);
        }

        private long m_NeedPoints;

        public int ID { get; private set; }

        public int EventId { get; private set; }

        public int Index { get; private set; }

        public int PropID { get; private set; }

        public long NeedPoints()
        {
            return m_NeedPoints;
        }
    }
}
