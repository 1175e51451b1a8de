using System;
using System.Collections;
using System.Collections.Generic;

namespace LogicModule
{
    /// <summary>
    /// The battle. Create*Game builds the teams (and a PvE map's first wave) from the tables,
    /// StartGame begins it and each Update steps one logic frame (30 a second). Everything that
    /// decides the outcome is integer arithmetic on the seeded generator, so one seed and the same
    /// recorded moves at the same frames (ReplayManager) always give the same battle.
    ///
    /// Rules:
    /// - Rounds. Each living agent of team 0 takes a turn in id order, then each of team 1. An
    ///   agent acts when its turn counter has run down (cards every round, monsters every maxTurn
    ///   rounds); its turn starts with its HP recovery. After the round the assistants gain AP.
    /// - Moves. On its turn an agent attacks one enemy (for the player, a flick with a power of 0
    ///   to 100, which deals 50 to 100 percent). A player's agent waits for the flick unless it is
    ///   under AI control; the AI uses its skill when the AP bar is full, otherwise attacks the
    ///   weakest enemy. A skill can be used whenever the bar is full and hits one enemy, a picked
    ///   one, or all, at its own damage rate.
    /// - Damage: attack × rate × (560 + 280 × level) / (560 + 280 × level + defence), physical or
    ///   magic by the attacker's element; the target may dodge, the attacker may crit (×1.5).
    ///   Attacking fills a quarter of the AP bar, being hit a tenth.
    /// - Special attack. The player's hits fill the power of their element; at full power the
    ///   battle waits up to ten seconds after the move for the player to draw that element's
    ///   gesture (UseSpecialAttack): triple damage to every enemy. Not in online wars.
    /// - Each move holds the battle until its animation has played and a moment more.
    /// - Bosses rage at half health (BF_BOSSRAGE). A raid boss's weak point breaks under a hit of
    ///   its element and the boss takes that hit double.
    /// - Events: onAgentMakeMove and onSpecialAttack carry the health changes of their move;
    ///   onHpInfo reports a change outside a move as it happens (turn-start recovery), which
    ///   onAgentTurnStart lists again with the turn.
    /// - End. When team 1 falls the next wave of the map comes in (onNewWave), or team 0 wins; when
    ///   team 0 falls, or time runs out, team 1 wins.
    /// </summary>
    public class MainGame
    {
        public enum EGameStyle
        {
            eGameStyle_PvE,
            eGameStyle_PvP,
            eGameStyle_Boss,
        }

        public static class GameType
        {
            public const EGameStyle PVE = EGameStyle.eGameStyle_PvE;
        }

        /// <summary>
        /// Indexes of battleParam, the factors PlayerCreator applies to the stats it computes.
        /// </summary>
        public static class BattleParamType
        {
            public const int Param_HP = 0;
            public const int Param_Atk = 1;
            public const int Param_Def = 2;
            public const int Param_MAtk = 3;
            public const int Param_MDef = 4;
            public const int Param_Crit = 5;
            public const int Param_MaxAp = 6;
        }

        public delegate void onNewWaveDel();
        public delegate void onTurnEndDel();
        public delegate void onAgentTurnStartDel(Agent _ag, List<HpDeltaInfo> hpDelta);
        public delegate void onAgentMakeMoveDel(Agent _ag, Agent[] _target, int _attacktype, List<HpDeltaInfo> hpDeltaDict);
        public delegate void onSpecialAttackDel(int _type, List<HpDeltaInfo> hpDeltaInfo);
        public delegate void onGameEndDel(int winTeam);
        public delegate void onNewAgentDel(Agent _ag);
        public delegate void onHpInfoDel(HpDeltaInfo info);
        public delegate void onNewObjectDel(SkillObject _obj);

        private const int FramesPerSecond = 30;
        private const int TimeLimitSeconds = 180;
        private const int ParamCount = 7;
        private const int ElementCount = 2;
        private const int AiDelayFrames = 15;
        private const int MoveSettleFrames = 45;
        private const int SpecialAttackHoldFrames = 300;
        private const int SpecialAttackFrames = 90;
        private const int SpecialAttackRate = 300;
        private const int ElementPowerFull = 100;
        private const int CritRate = 150;
        private const int WeaknessRate = 200;
        private const int BossRagePercent = 50;
        /// <summary>
        /// Attack ranges from here on are ranged, as PlayerCreator decides for base attacks.
        /// </summary>
        private const int RangedAttackRange = 500;

        public static MainGame instance;

        public ReplayManager replay;
        public List<Team> teams = new List<Team>();
        public int myTeamID;
        public EGameStyle gameType;
        public int mapID;
        public int waveID;
        public int waveNum;
        public uint frameId;
        public int timeLimit = TimeLimitSeconds * FramesPerSecond;
        public bool gameEnd;

        /// <summary>
        /// An online war: both sides play on their own client and the server relays the skill
        /// uses, so every normal attack is decided by the logic.
        /// </summary>
        public bool netBattle;

        public int rndSeed;

        /// <summary>
        /// The player's power per element (ElementType), carried between battles.
        /// </summary>
        public int[] elementPower = new int[ElementCount];

        /// <summary>
        /// The special attack (element + 1) the player may use now, 0 when none.
        /// </summary>
        public int waitingSpecialAttack;

        public long bossStartHealth;
        public long bossEndHealth;
        public float[] battleParam = new float[ParamCount];

        public event onNewWaveDel onNewWave;
        public event onTurnEndDel onTurnEnd;
        public event onAgentTurnStartDel onAgentTurnStart;
        public event onAgentMakeMoveDel onAgentMakeMove;
        public event onSpecialAttackDel onSpecialAttack;
        public event onGameEndDel onGameEnd;
        public event onNewAgentDel onNewAgent;
        public event onHpInfoDel onHpInfo;
        public event onNewObjectDel onNewObject;

        /// <summary>
        /// Hit frames of a move still to be shown.
        /// </summary>
        private class PendingHits
        {
            public GameSkill skill;
            public Agent[] targets;
            public uint start;
        }

        private PlayerCreator m_Creator = new PlayerCreator();
        private uint m_Random;
        private bool m_Started;
        private List<Agent> m_Queue = new List<Agent>();
        private int m_QueueIndex;
        private Agent m_Current;
        private int m_AiDelay;
        private int m_Wait;
        private int m_SpecialHold;
        private bool m_MoveMade;
        private RaidBoss m_Boss;
        private List<PendingHits> m_Hits = new List<PendingHits>();
        private List<SkillObject> m_Objects = new List<SkillObject>();

        public MainGame()
        {
            instance = this;
            teams.Add(new Team(0));
            teams.Add(new Team(1));
            replay = new ReplayManager(this);
            for (int i = 0; i < ParamCount; i++)
            {
                battleParam[i] = 1f;
            }
        }

        public void ResetRandomSeed(int _seed)
        {
            rndSeed = _seed;
            m_Random = (uint)_seed;
        }

        public void StartRecord()
        {
            replay.CreateNewReplay();
        }

        public void CreatePVEGame(ArrayList _myCards, SAgentInfo _friendCard, int _mapID, mapIntInt _param)
        {
            reset(EGameStyle.eGameStyle_PvE, _param);
            mapID = _mapID;
            replay.CreatePvEGame(_myCards, _friendCard, _mapID, _param);
            createCards(_myCards, 0);
            createAssistant(_friendCard);
            if (DataManager.Instance.BattleData.ContainsKey(_mapID) && DataManager.Instance.BattleData[_mapID].Waves.Count > 0)
            {
                spawnWave(DataManager.Instance.BattleData[_mapID].Waves[0], false);
            }
            setControl();
        }

        /// <summary>
        /// oppBuff raises the opponent's battle parameters by its values in percent, on top of param.
        /// </summary>
        public void CreatePVPGame(ArrayList _myCards, ArrayList _opponent, mapIntInt _oppBuff, mapIntInt _param)
        {
            reset(EGameStyle.eGameStyle_PvP, _param);
            replay.CreatePvPGame(_myCards, _opponent, _oppBuff, _param);
            createCards(_myCards, 0);
            float[] own = (float[])battleParam.Clone();
            applyParam(_oppBuff);
            createCards(_opponent, 1);
            battleParam = own;
            setControl();
        }

        public void CreateRealPVPGame(ArrayList _team1, ArrayList _team2, int _myTeam)
        {
            reset(EGameStyle.eGameStyle_PvP, null);
            netBattle = true;
            myTeamID = _myTeam;
            createCards(_team1, 0);
            createCards(_team2, 1);
            setControl();
        }

        /// <summary>
        /// The boss starts with bossStartHealth (its pool left by earlier fights) when that is above 0;
        /// bossEnhance raises its attack (0.2 gives 20 percent more).
        /// </summary>
        public void CreateBossGame(ArrayList _myCards, SAgentInfo _friendCard, int _bossID, long _bossStartHealth, float _bossEnhance, mapIntInt _param)
        {
            reset(EGameStyle.eGameStyle_Boss, _param);
            int enhance = (int)Math.Round(_bossEnhance * 100);
            replay.CreateBossGame(_myCards, _friendCard, _bossID, _bossStartHealth, enhance, _param);
            createCards(_myCards, 0);
            createAssistant(_friendCard);

            m_Boss = m_Creator.CreateBoss(_bossID, 1, 1, 0) as RaidBoss;
            if (m_Boss != null)
            {
                AttributeType[] attacks = { AttributeType.ATT_PHYSIC_DAMAGE, AttributeType.ATT_MAGIC_DAMAGE };
                foreach (AttributeType att in attacks)
                {
                    m_Boss.attributeValue[att] = (int)((long)m_Boss.attributeValue[att] * (100 + enhance) / 100);
                }
                if (_bossStartHealth > 0)
                {
                    m_Boss.maxHealth = Math.Max(m_Boss.maxHealth, _bossStartHealth);
                    m_Boss.health = _bossStartHealth;
                }
                teams[1].agents.Add(m_Boss.id, m_Boss);
                teams[1].leaderId = m_Boss.id;
                for (int i = 0; i < m_Boss.weaknessCount && m_Boss.weaknessElement.Count > 0; i++)
                {
                    Agent point = m_Creator.CreateBossWeakness(m_Boss, i, 1, m_Boss.weaknessElement[i % m_Boss.weaknessElement.Count]);
                    point.position = m_Boss.position;
                }
            }
            bossStartHealth = m_Boss != null ? m_Boss.health : 0;
            bossEndHealth = bossStartHealth;
            setControl();
        }

        public void StartGame()
        {
            m_Started = true;
            foreach (Agent ag in allAgents())
            {
                if (ag.IsAlive)
                {
                    ag.state = AgentState.Idle;
                }
            }
            if (onNewWave != null)
            {
                onNewWave();
            }
        }

        /// <summary>
        /// Steps one logic frame: the recorded moves of this frame (replay or online war), then the
        /// battle, then the hit frames and projectiles of earlier moves.
        /// </summary>
        public void Update()
        {
            if (!m_Started)
            {
                return;
            }
            replay.Apply(frameId);
            if (!gameEnd)
            {
                step();
            }
            tickShows();
            frameId++;
        }

        /// <summary>
        /// A move by _ag. _attackType 0 is the attack of the agent whose turn it is, at _target[0]
        /// with the flick's _power (0 to 100); _speed, the flick's speed, is not recorded for
        /// replays and so changes nothing. Any other _attackType is the id of the agent's skill,
        /// used at _target (the picked enemies) or, when null, at the targets its use type gives.
        /// An online-war skill action names only the agent, so 0 with no target uses its first skill.
        /// Moves that the rules do not allow now are ignored.
        /// </summary>
        public void AgentMakeMove(Agent _ag, Agent[] _target, int _attackType, int _power = 0, int _speed = 0)
        {
            if (!m_Started || gameEnd || _ag == null || !_ag.IsAlive)
            {
                return;
            }
            if (_attackType == 0 && _target == null)
            {
                if (_ag.skill.Count > 0)
                {
                    useSkill(_ag, _ag.skill[0], null);
                }
                return;
            }
            if (_attackType == 0)
            {
                if (_ag == m_Current && _target.Length > 0 && isEnemy(_ag, _target[0]))
                {
                    attack(_ag, _target[0], _power);
                }
                return;
            }
            foreach (GameSkill sk in _ag.skill)
            {
                if (sk.skillId == _attackType)
                {
                    useSkill(_ag, sk, _target);
                    return;
                }
            }
        }

        public void UseSpecialAttack(Agent _ag)
        {
            if (gameEnd || waitingSpecialAttack <= 0 || _ag == null)
            {
                return;
            }
            int type = waitingSpecialAttack;
            elementPower[type - 1] = 0;
            waitingSpecialAttack = 0;
            m_SpecialHold = 0;

            List<HpDeltaInfo> deltas = new List<HpDeltaInfo>();
            foreach (Agent enemy in enemiesOf(_ag))
            {
                long d = enemy.ChangeHealth(-damage(_ag, enemy, SpecialAttackRate));
                deltas.Add(new HpDeltaInfo(enemy.id, d));
            }
            moveMade(SpecialAttackFrames);
            if (onSpecialAttack != null)
            {
                onSpecialAttack(type, deltas);
            }
        }

        public Agent GetAgent(int _id)
        {
            foreach (Agent ag in allAgents())
            {
                if (ag.id == _id)
                {
                    return ag;
                }
            }
            if (m_Boss != null)
            {
                foreach (RaidBossWeakness point in m_Boss.weakness)
                {
                    if (point.id == _id)
                    {
                        return point;
                    }
                }
            }
            return null;
        }

        #region setup

        private void reset(EGameStyle _style, mapIntInt _param)
        {
            gameType = _style;
            m_Creator = new PlayerCreator();
            foreach (Team team in teams)
            {
                team.agents.Clear();
                team.assistantAgent = null;
                team.leaderId = -1;
            }
            myTeamID = 0;
            mapID = 0;
            waveID = 0;
            waveNum = 1;
            frameId = 0;
            gameEnd = false;
            netBattle = false;
            waitingSpecialAttack = 0;
            bossStartHealth = 0;
            bossEndHealth = 0;
            m_Boss = null;
            m_Started = false;
            m_Queue.Clear();
            m_QueueIndex = 0;
            m_Current = null;
            m_Wait = 0;
            m_SpecialHold = 0;
            m_MoveMade = false;
            m_Hits.Clear();
            m_Objects.Clear();
            for (int i = 0; i < ParamCount; i++)
            {
                battleParam[i] = 1f;
            }
            applyParam(_param);
        }

        /// <summary>
        /// Each entry raises one battle parameter (key: BattleParamType) by its value in percent.
        /// </summary>
        private void applyParam(mapIntInt _param)
        {
            if (_param == null)
            {
                return;
            }
            foreach (KeyValuePair<int, int> kv in _param)
            {
                if (kv.Key >= 0 && kv.Key < ParamCount)
                {
                    battleParam[kv.Key] += kv.Value / 100f;
                }
            }
        }

        /// <summary>
        /// Cards stand in the front row in list order; the first is the leader.
        /// </summary>
        private void createCards(ArrayList _cards, int _teamID)
        {
            if (_cards == null)
            {
                return;
            }
            Team team = teams[_teamID];
            int slot = 0;
            foreach (SAgentInfo info in _cards)
            {
                Agent ag = m_Creator.CreateCardAgent(info, _teamID, slot++, 0);
                if (ag == null)
                {
                    continue;
                }
                team.agents.Add(ag.id, ag);
                if (team.leaderId < 0)
                {
                    team.leaderId = ag.id;
                }
            }
        }

        /// <summary>
        /// The friend's card stands behind the middle of team 0; row 1 gives it its leader skill too.
        /// </summary>
        private void createAssistant(SAgentInfo _friendCard)
        {
            if (_friendCard == null || _friendCard.cardID == 0)
            {
                return;
            }
            Agent ag = m_Creator.CreateCardAgent(_friendCard, 0, 1, 1);
            if (ag != null)
            {
                ag.assist = true;
                teams[0].assistantAgent = ag;
            }
        }

        /// <summary>
        /// The monsters of a wave take its slots on a three-wide grid; a boss wave's boss (slot
        /// BossId - 1) is the team's leader. Later waves announce each monster (onNewAgent).
        /// </summary>
        private void spawnWave(int _waveID, bool _announce)
        {
            BattleWaveData wave = DataManager.Instance.BattleWaveData[_waveID];
            Team team = teams[1];
            team.agents.Clear();
            team.leaderId = -1;
            List<int> slots = new List<int>(wave.Monsters.Keys);
            slots.Sort();
            foreach (int slot in slots)
            {
                Agent ag = m_Creator.CreateMonster(wave.Monsters[slot], 1, slot % 3, slot / 3);
                if (ag == null)
                {
                    continue;
                }
                team.agents.Add(ag.id, ag);
                if (wave.BossId == slot + 1)
                {
                    ag.type = AgentType.Boss;
                    team.leaderId = ag.id;
                }
                else if (team.leaderId < 0)
                {
                    team.leaderId = ag.id;
                }
                if (_announce)
                {
                    ag.state = AgentState.Born;
                    if (onNewAgent != null)
                    {
                        onNewAgent(ag);
                    }
                }
            }
            waveID = _waveID;
        }

        private void setControl()
        {
            foreach (Agent ag in allAgents())
            {
                ag.controlType = ag.teamId == myTeamID ? ControlType.Player : ControlType.AI;
            }
        }

        private List<Agent> allAgents()
        {
            List<Agent> list = new List<Agent>();
            foreach (Team team in teams)
            {
                list.AddRange(team.agents.Values);
                if (team.assistantAgent != null)
                {
                    list.Add(team.assistantAgent);
                }
            }
            return list;
        }

        #endregion

        #region turns

        private void step()
        {
            if (frameId >= timeLimit)
            {
                endGame(1);
                return;
            }
            if (m_Wait > 0)
            {
                m_Wait--;
                return;
            }
            if (waitingSpecialAttack > 0)
            {
                if (m_SpecialHold > 0)
                {
                    m_SpecialHold--;
                    return;
                }
                waitingSpecialAttack = 0;
            }
            if (m_MoveMade)
            {
                m_MoveMade = false;
                if (settle())
                {
                    return;
                }
            }

            if (m_Current != null)
            {
                if (!m_Current.IsAlive)
                {
                    m_Current = null;
                }
                else if (netBattle || m_Current.controlType == ControlType.AI)
                {
                    if (m_AiDelay > 0)
                    {
                        m_AiDelay--;
                    }
                    else
                    {
                        aiMove(m_Current);
                    }
                    return;
                }
                else
                {
                    // Waits for the player's flick.
                    return;
                }
            }

            while (m_QueueIndex < m_Queue.Count)
            {
                Agent ag = m_Queue[m_QueueIndex++];
                if (!ag.IsAlive || ag.baseSkill == null)
                {
                    continue;
                }
                ag.turn--;
                if (ag.turn > 0)
                {
                    continue;
                }
                ag.turn = ag.maxTurn;
                startTurn(ag);
                return;
            }
            if (m_Queue.Count > 0)
            {
                endRound();
            }
            else if (!settle())
            {
                startRound();
            }
        }

        private void startRound()
        {
            m_Queue.Clear();
            m_QueueIndex = 0;
            foreach (Team team in teams)
            {
                List<int> ids = new List<int>(team.agents.Keys);
                ids.Sort();
                foreach (int id in ids)
                {
                    Agent ag = team.agents[id];
                    if (ag.state == AgentState.Born)
                    {
                        ag.state = AgentState.Idle;
                    }
                    m_Queue.Add(ag);
                }
            }
        }

        private void endRound()
        {
            m_Queue.Clear();
            m_QueueIndex = 0;
            foreach (Team team in teams)
            {
                Agent assistant = team.assistantAgent;
                if (assistant == null || !assistant.IsAlive)
                {
                    continue;
                }
                assistant.AddAp(assistant.maxAP / 5);
                if (assistant.controlType == ControlType.AI && !netBattle && assistant.CanUseSkill())
                {
                    useSkill(assistant, assistant.skill[0], null);
                }
            }
            if (onTurnEnd != null)
            {
                onTurnEnd();
            }
        }

        private void startTurn(Agent _ag)
        {
            m_Current = _ag;
            m_AiDelay = AiDelayFrames;
            List<HpDeltaInfo> deltas = new List<HpDeltaInfo>();
            int recover = _ag.attributeValue[AttributeType.ATT_HP_RECOVER];
            if (recover > 0 && _ag.health < _ag.maxHealth)
            {
                HpDeltaInfo info = new HpDeltaInfo(_ag.id, _ag.ChangeHealth(recover));
                deltas.Add(info);
                if (onHpInfo != null)
                {
                    onHpInfo(info);
                }
            }
            if (onAgentTurnStart != null)
            {
                onAgentTurnStart(_ag, deltas);
            }
        }

        private void aiMove(Agent _ag)
        {
            if (_ag.controlType == ControlType.AI && !netBattle && _ag.CanUseSkill())
            {
                m_Current = null;
                useSkill(_ag, _ag.skill[0], null);
                return;
            }
            Agent target = weakestEnemy(_ag);
            if (target == null)
            {
                m_Current = null;
                return;
            }
            attack(_ag, target, 60 + random(41));
        }

        /// <summary>
        /// After a move has played: the fallen die, bosses may rage, and a fallen side brings the
        /// next wave or ends the battle. True when the round starts over or the battle is over.
        /// </summary>
        private bool settle()
        {
            foreach (Agent ag in allAgents())
            {
                if (!ag.IsAlive)
                {
                    if (ag.state != AgentState.AfterDead)
                    {
                        ag.state = AgentState.Dead;
                    }
                }
                else if (ag.state == AgentState.Action || ag.state == AgentState.Casting)
                {
                    ag.state = AgentState.Idle;
                }
                if (ag.IsAlive && ag.type == AgentType.Boss && ag.health * 2 <= ag.maxHealth
                    && !ag.buff.ContainsKey(GameBuff.BF_TYPE.BF_BOSSRAGE))
                {
                    ag.buff.Add(GameBuff.BF_TYPE.BF_BOSSRAGE, new GameBuff(GameBuff.BF_TYPE.BF_BOSSRAGE, BossRagePercent));
                }
            }

            if (teams[1].IsDefeated)
            {
                int next = 0;
                if (gameType == EGameStyle.eGameStyle_PvE && waveID > 0)
                {
                    next = DataManager.Instance.BattleWaveData[waveID].NextWave;
                }
                if (next > 0)
                {
                    foreach (Agent dead in teams[1].agents.Values)
                    {
                        dead.state = AgentState.AfterDead;
                    }
                    spawnWave(next, true);
                    waveNum++;
                    m_Queue.Clear();
                    m_QueueIndex = 0;
                    m_Current = null;
                    if (onNewWave != null)
                    {
                        onNewWave();
                    }
                }
                else
                {
                    endGame(0);
                }
                return true;
            }
            if (teams[0].IsDefeated)
            {
                endGame(1);
                return true;
            }
            return false;
        }

        private void endGame(int _winTeam)
        {
            gameEnd = true;
            if (m_Boss != null)
            {
                bossEndHealth = m_Boss.health;
            }
            if (onGameEnd != null)
            {
                onGameEnd(_winTeam);
            }
        }

        #endregion

        #region moves

        private void attack(Agent _ag, Agent _target, int _power)
        {
            int power = Math.Max(0, Math.Min(100, _power));
            GameSkill sk = _ag.baseSkill;
            m_Current = null;
            _ag.target = _target;
            _ag.state = AgentState.Action;
            _ag.Act(sk.skillId);

            List<HpDeltaInfo> deltas = new List<HpDeltaInfo>();
            hit(_ag, _target, sk.damageRate * (50 + power / 2) / 100, deltas);
            _ag.AddAp(_ag.maxAP / 4);

            // The player's hits charge their element; a full charge offers its special attack.
            if (_ag.teamId == myTeamID && !netBattle && _ag.attackType >= 0 && _ag.attackType < elementPower.Length)
            {
                elementPower[_ag.attackType] = Math.Min(ElementPowerFull, elementPower[_ag.attackType] + power / 5);
                if (elementPower[_ag.attackType] >= ElementPowerFull && waitingSpecialAttack == 0)
                {
                    waitingSpecialAttack = _ag.attackType + 1;
                    m_SpecialHold = SpecialAttackHoldFrames;
                }
            }

            Agent[] targets = new Agent[] { _target };
            show(sk, targets);
            moveMade(sk.endFrame + MoveSettleFrames);
            if (onAgentMakeMove != null)
            {
                onAgentMakeMove(_ag, targets, 0, deltas);
            }
        }

        private void useSkill(Agent _ag, GameSkill _skill, Agent[] _picked)
        {
            if (!_ag.CanUseSkill())
            {
                return;
            }
            Agent[] targets = skillTargets(_ag, _skill, _picked);
            if (targets.Length == 0)
            {
                return;
            }
            _ag.ap = 0;
            _ag.target = targets[0];
            _ag.state = AgentState.Casting;
            _ag.Act(_skill.skillId);

            List<HpDeltaInfo> deltas = new List<HpDeltaInfo>();
            foreach (Agent t in targets)
            {
                hit(_ag, t, _skill.damageRate, deltas);
            }
            show(_skill, targets);
            if (_ag.attackRange >= RangedAttackRange)
            {
                SkillObject obj = new SkillObject(_ag, _skill, targets);
                m_Objects.Add(obj);
                if (onNewObject != null)
                {
                    onNewObject(obj);
                }
            }
            moveMade(_skill.endFrame + MoveSettleFrames);
            if (onAgentMakeMove != null)
            {
                onAgentMakeMove(_ag, targets, _skill.skillId, deltas);
            }
        }

        /// <summary>
        /// All living enemies for a skill that hits all; the picked ones (up to maxCount) when the
        /// player picked; otherwise the weakest enemy.
        /// </summary>
        private Agent[] skillTargets(Agent _ag, GameSkill _skill, Agent[] _picked)
        {
            if ((_skill.useType & (int)eSkillUseType.USE_ALL_ENEMY) != 0)
            {
                return enemiesOf(_ag).ToArray();
            }
            List<Agent> list = new List<Agent>();
            if (_picked != null)
            {
                foreach (Agent t in _picked)
                {
                    if (list.Count < _skill.maxCount && isEnemy(_ag, t) && !list.Contains(t))
                    {
                        list.Add(t);
                    }
                }
            }
            if (list.Count == 0)
            {
                Agent t = weakestEnemy(_ag);
                if (t != null)
                {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// One hit at rate percent: a weak point breaks under its own element (and passes the hit
        /// on double to its boss) and ignores others; anyone else may dodge, and a crit deals half
        /// again. Being hit fills a tenth of the AP bar.
        /// </summary>
        private void hit(Agent _ag, Agent _target, int _rate, List<HpDeltaInfo> _deltas)
        {
            RaidBossWeakness point = _target as RaidBossWeakness;
            if (point != null)
            {
                if (_ag.attackType != point.attackType)
                {
                    _deltas.Add(new HpDeltaInfo(point.id, 0));
                    return;
                }
                _deltas.Add(new HpDeltaInfo(point.id, point.ChangeHealth(-point.health)));
                if (point.owner.IsAlive)
                {
                    hit(_ag, point.owner, _rate * WeaknessRate / 100, _deltas);
                }
                return;
            }

            long dmg = 0;
            if (random(100) >= _target.attributeValue[AttributeType.ATT_DODGE])
            {
                dmg = damage(_ag, _target, _rate);
                if (random(100) < _ag.attributeValue[AttributeType.ATT_CIRT])
                {
                    dmg = dmg * CritRate / 100;
                }
            }
            _deltas.Add(new HpDeltaInfo(_target.id, _target.ChangeHealth(-dmg)));
            if (dmg > 0 && _target.IsAlive)
            {
                _target.AddAp(_target.maxAP / 10);
            }
        }

        /// <summary>
        /// Attack × rate percent, cut by the defence the attacker does not pierce; at least 1.
        /// </summary>
        private long damage(Agent _ag, Agent _target, int _rate)
        {
            bool magic = _ag.attackType == (int)ElementType.E_MAGIC;
            long atk = _ag.attributeValue[magic ? AttributeType.ATT_MAGIC_DAMAGE : AttributeType.ATT_PHYSIC_DAMAGE];
            long def = _target.attributeValue[magic ? AttributeType.ATT_MAGIC_DEFEND : AttributeType.ATT_PHYSIC_DEFEND]
                - _ag.attributeValue[magic ? AttributeType.ATT_MAGICTHROUGH : AttributeType.ATT_ARMORTHROUGH];
            long k = 560 + 280L * Math.Max(1, _target.level);
            long dmg = atk * _rate / 100 * k / (k + Math.Max(0, def));
            GameBuff rage;
            if (_ag.buff.TryGetValue(GameBuff.BF_TYPE.BF_BOSSRAGE, out rage))
            {
                dmg = dmg * (100 + rage.value) / 100;
            }
            return Math.Max(1, dmg);
        }

        private bool isEnemy(Agent _ag, Agent _target)
        {
            if (_target == null || !_target.IsAlive || _target.teamId == _ag.teamId)
            {
                return false;
            }
            RaidBossWeakness point = _target as RaidBossWeakness;
            return point == null || point.owner.IsAlive;
        }

        private List<Agent> enemiesOf(Agent _ag)
        {
            List<Agent> list = new List<Agent>();
            List<int> ids = new List<int>(teams[1 - _ag.teamId].agents.Keys);
            ids.Sort();
            foreach (int id in ids)
            {
                Agent ag = teams[1 - _ag.teamId].agents[id];
                if (ag.IsAlive)
                {
                    list.Add(ag);
                }
            }
            return list;
        }

        /// <summary>
        /// The living enemy with the least health, the lowest id on a tie.
        /// </summary>
        private Agent weakestEnemy(Agent _ag)
        {
            Agent best = null;
            foreach (Agent ag in enemiesOf(_ag))
            {
                if (best == null || ag.health < best.health)
                {
                    best = ag;
                }
            }
            return best;
        }

        /// <summary>
        /// The battle waits until the move has played before it goes on.
        /// </summary>
        private void moveMade(int _frames)
        {
            m_MoveMade = true;
            m_Wait = Math.Max(m_Wait, _frames);
        }

        private void show(GameSkill _skill, Agent[] _targets)
        {
            PendingHits hits = new PendingHits();
            hits.skill = _skill;
            hits.targets = _targets;
            hits.start = frameId;
            m_Hits.Add(hits);
        }

        /// <summary>
        /// Fires the hit frames of recent moves and flies their projectiles, for the view only.
        /// </summary>
        private void tickShows()
        {
            for (int i = m_Hits.Count - 1; i >= 0; i--)
            {
                PendingHits hits = m_Hits[i];
                long elapsed = (long)frameId - hits.start;
                int[] frames = hits.skill.hitFrames;
                for (int h = 0; h < frames.Length; h++)
                {
                    if (frames[h] == elapsed)
                    {
                        hits.skill.Hit(hits.targets, h);
                    }
                }
                if (elapsed >= hits.skill.endFrame && elapsed >= frames[frames.Length - 1])
                {
                    m_Hits.RemoveAt(i);
                }
            }
            for (int i = m_Objects.Count - 1; i >= 0; i--)
            {
                if (!m_Objects[i].Step())
                {
                    m_Objects.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// The seeded generator: a number from 0 to _max - 1.
        /// </summary>
        private int random(int _max)
        {
            m_Random = m_Random * 1103515245u + 12345u;
            return (int)((m_Random >> 16) % (uint)_max);
        }

        #endregion
    }
}
