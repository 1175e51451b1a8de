using System;
using System.Collections.Generic;

namespace LogicModule
{
    /// <summary>
    /// A card or monster in battle. PlayerCreator fills it from the tables; MainGame changes its
    /// health, AP and state, and the events tell the view (AgentUnity) about each change.
    /// </summary>
    public class Agent
    {
        /// <summary>
        /// attributeValue holds every slot up to the last equipment attribute (23), all starting at 0.
        /// </summary>
        private const int AttributeSlots = 24;

        public int id;
        public int cardId;
        public int teamId;
        public Team team;
        public AgentType type = AgentType.Normal;
        public int level;
        public ControlType controlType = ControlType.AI;

        /// <summary>
        /// A friend's card that joins only through its skill.
        /// </summary>
        public bool assist;

        public long health;
        public long maxHealth;

        /// <summary>
        /// Health before the latest change.
        /// </summary>
        public long cachedHealth;

        /// <summary>
        /// AP fills as the agent attacks and is hit; a full bar (maxAP) lets it use its skill.
        /// </summary>
        public int ap;
        public int maxAP;

        /// <summary>
        /// Rounds left before the agent acts again; after acting it waits maxTurn rounds. Cards have
        /// 0 for both and act every round.
        /// </summary>
        public int turn;
        public int maxTurn;

        public float size = 1f;

        /// <summary>
        /// The agent's element (ElementType): physical attacks use the physical attack and defence
        /// values, magic ones the magic values.
        /// </summary>
        public int attackType;
        public int attackRange;
        public int attackSpeed;

        public Dictionary<AttributeType, int> attributeValue = new Dictionary<AttributeType, int>();

        public GameSkill baseSkill;
        public List<GameSkill> skill = new List<GameSkill>();
        public List<PassiveSkill> passiveSkill = new List<PassiveSkill>();
        public Dictionary<GameBuff.BF_TYPE, GameBuff> buff = new Dictionary<GameBuff.BF_TYPE, GameBuff>();

        /// <summary>
        /// Grid slot: column posX, row posY (row 0 is the front).
        /// </summary>
        public int posX;
        public int posY;
        public b2Vec2 position;

        /// <summary>
        /// The agent's latest target.
        /// </summary>
        public Agent target;

        public event Action<long> onHpChange;
        public event Action<AgentState> onStateChange;
        public event Action<b2Vec2, int> onPositionChange;
        public event Action<int> onAction;

        private AgentState m_State = AgentState.DoNothing;

        public Agent()
        {
            for (int i = 0; i < AttributeSlots; i++)
            {
                attributeValue[(AttributeType)i] = 0;
            }
        }

        public AgentState state
        {
            get { return m_State; }
            set
            {
                if (m_State == value)
                {
                    return;
                }
                m_State = value;
                if (onStateChange != null)
                {
                    onStateChange(value);
                }
            }
        }

        public bool IsAlive { get { return health > 0; } }

        public float HpPercent { get { return maxHealth > 0 ? (float)health / maxHealth : 0f; } }

        public bool CanUseSkill()
        {
            return IsAlive && skill.Count > 0 && maxAP > 0 && ap >= skill[0].needAp
                && MainGame.instance != null && !MainGame.instance.gameEnd;
        }

        public void ChangeControlType(ControlType _type)
        {
            controlType = _type;
        }

        /// <summary>
        /// Places the agent on its side of the field from its grid slot, in server units (the view
        /// divides by 100): x runs from team 0 towards team 1, y across. Team 0 stands at x 0 and
        /// its back row behind it; team 1 stands from x 1200 backwards.
        /// </summary>
        public void ResetPosition()
        {
            int depth = teamId == 0 ? -posY * 300 : 1200 + posY * 300;
            position = new b2Vec2(depth, (posX - 1) * 300);
            if (onPositionChange != null)
            {
                onPositionChange(position, 1);
            }
        }

        /// <summary>
        /// Changes health by delta within 0 and maxHealth and returns the change made.
        /// </summary>
        internal long ChangeHealth(long delta)
        {
            long next = Math.Max(0, Math.Min(maxHealth, health + delta));
            cachedHealth = health;
            health = next;
            if (health != cachedHealth && onHpChange != null)
            {
                onHpChange(health - cachedHealth);
            }
            return health - cachedHealth;
        }

        internal void AddAp(int value)
        {
            ap = Math.Min(maxAP, ap + value);
        }

        internal void Act(int skillId)
        {
            if (onAction != null)
            {
                onAction(skillId);
            }
        }

        public override string ToString()
        {
            return "Agent " + id + " (card " + cardId + ", team " + teamId + ")";
        }
    }
}
