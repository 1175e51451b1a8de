using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// The player's part in the PvE event: the points (PveActivity; the event money,
    /// GameEnum.PveEventMoneyID, is kept there and not in a bag), the last stage won on each event
    /// map, and the gacha box: the prizes of shopCardBag.description's EVENT_BOX rows, PropNum of
    /// each PropId in a box, a draw taking one of them.
    /// </summary>
    public partial class Player
    {
        public const int EVENT_BOX = 3;

        /// <summary>The last stage won on each event map, by the map's id.</summary>
        public readonly mapIntInt EventProgress = new mapIntInt();
        /// <summary>What is left in the box, by row id; null until the first box is made.</summary>
        public Dictionary<int, int> EventBoxLeft;
        /// <summary>Which box the player is on, from 1.</summary>
        public int EventBoxNumber;

        /// <summary>Points won count for today and all told as well as to spend.</summary>
        public void GainEventPoints(int count)
        {
            PveActivity.leftpointNumber += count;
            PveActivity.todayGetpointNumber += count;
            PveActivity.tobalpointNumber += count;
        }

        public List<Dictionary<string, string>> EventBoxRows()
        {
            return m_Tables["shopCardBag.description"].Rows.FindAll(r => Table.Int(r, "SType") == EVENT_BOX);
        }

        /// <summary>The box now, the first one made full on first use.</summary>
        public Dictionary<int, int> EventBox()
        {
            if (EventBoxLeft == null)
            {
                NewEventBox();
            }
            return EventBoxLeft;
        }

        public void NewEventBox()
        {
            EventBoxLeft = new Dictionary<int, int>();
            foreach (Dictionary<string, string> row in EventBoxRows())
            {
                EventBoxLeft[Table.Int(row, "Id")] = Table.Int(row, "PropNum");
            }
            EventBoxNumber++;
        }
    }
}
