/*
 * Connects the logic-side MainGame to the Unity scene. It builds the battle from a replay file or
 * from a start callback, steps the logic at a fixed 30 steps per second in Update, and turns the
 * logic's events into agent views, camera moves, sounds and UI. Most events start a coroutine that
 * plays the result and then calls game.Update itself, so the logic moves on only after each
 * animation. m_LoginRunning switches the fixed-step loop off during wave transitions. In network
 * battles, m_TargetFrame caps how far the loop runs and forces catch-up steps, and agentDict maps
 * logic agent ids to the views every handler uses.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LogicModule;

public class MainGameUnity : MonoBehaviour, ProtocolBattle_ICallbackReceiver
{
	/// <summary>
	/// Seconds per logic step; Update's accumulator spends this much time on each step.
	/// </summary>
	private const float logicFPS = 1.0f / 30.0f;
	/// <summary>
	/// Set in Awake and cleared in OnDestroy.
	/// </summary>
	public static MainGameUnity instance = null;
	/// <summary>
	/// -1 while the gesture dialog is waiting; on_GestureEnd sets 0 for success and 1 for failure.
	/// </summary>
	private int m_GestureResult = -1;
	/// <summary>
	/// True while Update may run the fixed-step loop; on_NewWave clears it and newWaveCoroutine
	/// sets it again once the transition ends, so WaveIniting is its inverse.
	/// </summary>
	private bool m_LoginRunning;
	/// <summary>
	/// Unspent real time carried between frames for the fixed-step loop; reset to zero at each new
	/// wave.
	/// </summary>
	private float m_RemainTime;
	/// <summary>
	/// Set by initMyTeam once views exist for both teams.
	/// </summary>
	public bool battleReady;
	[SerializeField]
	private GameCamera m_Camera;
	[SerializeField]
	private FlickControl m_Controller;
	[SerializeField]
	private Transform m_BallHolder;
	[SerializeField]
	private Transform m_TunnelPrefab;
	[SerializeField]
	private ElementBall m_FakeBall;
	[SerializeField]
	private List<SpawnPointUnity> m_SpawnPointMine;
	[SerializeField]
	private Light m_MainLight;
	[SerializeField]
	private Light m_SkillLight;
	public bool IsTutorial { get; set; }
	public Transform attackPosition;
	public bool isReplay;
	/// <summary>
	/// Drops still to hand out, keyed by item id with their counts; key 99999 holds the coin total
	/// that GenDropItem splits out.
	/// </summary>
	private Dictionary<int, int> m_RewardList = new Dictionary<int, int>();
	public Transform[] screenVFXPosition;

	public GameCamera MainCamera { get { return m_Camera; } }

	public Tunnel CurrentTunnel { get { return m_CurrentTunnel; } }

	public bool WaveIniting { get { return !m_LoginRunning; } }

	public Dictionary<int, AgentUnity> agentDict = new Dictionary<int, AgentUnity>();

	public MainGame game;
	private Tunnel m_CurrentTunnel;
	private ElementBall m_CurrentBall;
	private Agent m_CurrentAgent;

	private bool m_InTurnStart = false;
	private bool m_StartSpecialAttack;
	/// <summary>
	/// Hp changes the logic reported for the last special attack; specialAttackCoroutine plays them
	/// and then clears this.
	/// </summary>
	private List<HpDeltaInfo> m_SpecialAttackCachedInfo = null;
	/// <summary>
	/// Coin share dropped for each killed monster, computed in On_StartPvE; it stays 0 in other
	/// modes, so no coin drops there.
	/// </summary>
	private int m_CoinPerMonster = 0;

	private int m_WinTeam;

	/// <summary>
	/// Time scale saved by the first Pause call and given back by Resume.
	/// </summary>
	private float m_CacheTimeScale = 1.0f;

	/// <summary>
	/// Last frame the server confirmed in a network battle; the logic is not stepped past it.
	/// </summary>
	private int m_TargetFrame;
	public bool inPause = false;

	/// <summary>
	/// The scene's lightmaps and their darkened copies, built on first use by lightmapSwitchOn; a
	/// count of -1 means they are not built yet.
	/// </summary>
	private LightmapData[] lightMapsOn;
	private LightmapData[] lightMapOff;
	private int lightMapCount = -1;
	/// <summary>
	/// Last state applied, so lightmapSwitchOn reassigns the lightmaps only when the state changes.
	/// </summary>
	private bool prevLightSwitch = true;

	public bool isAuto { get; set; }

	private void Awake()
	{
		// Registers this object as the receiver for battle protocol callbacks, which arrive
		// through the On_ methods below.
		instance = this;
		if(CS_Main.Instance != null)
			CS_Main.Instance.BattleReceiver = this;

		m_Controller.onControlEnd += new FlickControl.controlEndDelegate(on_FlickEnd);

		game = new MainGame();
		game.onNewWave += new MainGame.onNewWaveDel(on_NewWave);
		game.onTurnEnd += new MainGame.onTurnEndDel(on_TurnEnd);
		game.onAgentTurnStart += new MainGame.onAgentTurnStartDel(on_AgentTurnStart);
		game.onAgentMakeMove += new MainGame.onAgentMakeMoveDel(on_AgentMove);
		game.onSpecialAttack += new MainGame.onSpecialAttackDel(on_SpecialAttack);
		game.onGameEnd += new MainGame.onGameEndDel(on_GameEnd);
		game.onNewAgent += new MainGame.onNewAgentDel(on_NewAgent);
		game.onHpInfo += new MainGame.onHpInfoDel(on_HpInfo);
		game.onNewObject += new MainGame.onNewObjectDel(on_NewObject);

		// Flick input stays off until setCurrentAgent enables it for a player-controlled turn.
		m_Controller.SetEnable(false);
		Init();

		// Snapshots experience and level before the battle; On_GameFinish measures the gain
		// against these values.
		PlayerInfomation.Instance.PrevExp = PlayerInfomation.Instance.EXP;
		PlayerInfomation.Instance.PrevNeedExp = PlayerInfomation.Instance.NeedExp;
		PlayerInfomation.Instance.PrevLevel = PlayerInfomation.Instance.Level;
	}

    private void OnDestroy()
    {
		// Unhooks the handlers added in Awake; removing a newly built delegate works because
		// delegates compare equal by target and method.
		game.onNewWave -= new MainGame.onNewWaveDel(on_NewWave);
		game.onTurnEnd -= new MainGame.onTurnEndDel(on_TurnEnd);
		game.onAgentTurnStart -= new MainGame.onAgentTurnStartDel(on_AgentTurnStart);
		game.onAgentMakeMove -= new MainGame.onAgentMakeMoveDel(on_AgentMove);
		game.onSpecialAttack -= new MainGame.onSpecialAttackDel(on_SpecialAttack);
		game.onGameEnd -= new MainGame.onGameEndDel(on_GameEnd);
		game.onNewAgent -= new MainGame.onNewAgentDel(on_NewAgent);
		game.onHpInfo -= new MainGame.onHpInfoDel(on_HpInfo);
		game.onNewObject -= new MainGame.onNewObjectDel(on_NewObject);

        MainGame.instance = null;
		// The receiver is cleared only if it still points here, so a receiver set by another
		// object is left in place.
		if(CS_Main.Instance != null && CS_Main.Instance.BattleReceiver == (ProtocolBattle_ICallbackReceiver)this)
			CS_Main.Instance.BattleReceiver = null;

		game = null;
		instance = null;
	}

	// A replay needs no server: its fighters are made and it starts once the scene's parts have run their Start
	// (the card bar's items build their effects there).
	private void Start()
	{
		if(isReplay)
		{
			initMyTeam();
			StartGame();
		}
	}

	// Update is called once per frame
	private void Update()
	{
        // The logic runs only outside wave transitions and while not paused.
        if(m_LoginRunning && !inPause)
        {
            m_RemainTime += Time.deltaTime;

            // Fixed step. A 0.05 s frame plus 0.01 s carried over gives 0.06 s, so one step runs
            // and about 0.0267 s carries to the next frame.
            while(m_RemainTime >= logicFPS && !game.gameEnd)
            {
                m_RemainTime -= logicFPS;

                // At the server's confirmed frame the loop stops; that step's time has already
                // been subtracted, so stalled time is not banked.
                if(game.netBattle && game.frameId >= m_TargetFrame)
                    break;

                game.Update();
            }

			// Catch-up runs steps with no time check while the confirmed frame is more than 30
			// ahead; with a target of 100, steps run until frameId reaches 70.
			while(m_TargetFrame > game.frameId + 30 && !game.gameEnd)
			{
				game.Update();
			}
        }
	}

	public virtual void Init()
	{
		// A pending replay loads its recorded actions, builds a PVP game from the report's cards,
		// and clears the file so the next battle is not a replay; Start then creates the views and
		// starts the game.
		if(PlayerInfomation.Instance.ReplayFile != null)
		{
			isReplay = true;
			game.replay.LoadReplayByBase64(PlayerInfomation.Instance.ReplayFile.replayFile);
			game.CreatePVPGame(PlayerInfomation.Instance.ReplayFile.report.attackCards, PlayerInfomation.Instance.ReplayFile.report.defCards, new mapIntInt(), PlayerInfomation.Instance.ReplayFile.battleChangeMap);
			PlayerInfomation.Instance.ReplayFile = null;
		}
		else
		{
			// Otherwise the seed is random (1 to 9999, since the int overload excludes its
			// maximum) and the ready message goes out.
			game.ResetRandomSeed(UnityEngine.Random.Range(1, 10000));
			CS_Main.Instance.g_commModule.SendMessageByBattleProtocol(ProtocolBattle_SendRequest.ImReady());
		}
	}

	/// <summary>
	/// Repeated calls keep the first saved time scale. With pauseTime false, only the logic loop
	/// and the coroutines that wait on inPause stop, while animations keep running.
	/// </summary>
	public void Pause(bool pauseTime)
	{
		if(!inPause)
		{
			m_CacheTimeScale = Time.timeScale;
			inPause = true;
		}

		if(pauseTime)
			Time.timeScale = 0.0f;
	}

	public void Resume()
	{
		if(inPause)
		{
			Time.timeScale = m_CacheTimeScale;
			inPause = false;
		}
	}

	public void UpdateOnlineFrame(int frameID)
	{
		m_TargetFrame = frameID;
	}

	/// <summary>
	/// Setting gameEnd stops both loops in Update; the time scale goes back to 1 after any pause or
	/// skill slowdown.
	/// </summary>
	public void End()
	{
		Time.timeScale = 1.0f;
		game.gameEnd = true;
	}

	//! load PvE game
	public void On_StartPvE(vectorAgentInfos mycard, SAgentInfo friendCard, int _mapID, vectorRewardItems rewardList, SAllBattleData allBattleData)
	{
		// Battle data is updated before the game is built, because the wave lookups below read
		// DataManager.
		DataManager.Instance.UpdateData(allBattleData);
		game.StartRecord();
		game.CreatePVEGame(mycard, friendCard, _mapID, allBattleData.battleChangeMap);

		// reward list
		m_RewardList = new Dictionary<int, int>();
		// The coin key starts at 0 so the split below and GenDropItem can read it even when no
		// coins are rewarded.
		m_RewardList[99999] = 0;
		foreach (SRewardItem r in rewardList)
		{
			int itemId = r.itemID;
			// Ids outside 99999–100021 are looked up in the item table, and merge items are
			// counted under their MergeId.
			if(!(itemId > 99998 && itemId < 100022))
			{
				UseItemData itemData = DataManager.Instance.ItemData [itemId];
				if (itemData.ItemType == (int)MergeItemType.MERGE_ITEM)
				{
					itemId = itemData.MergeId;
				}
			}

			if(!m_RewardList.ContainsKey(itemId))
				m_RewardList.Add(itemId, 0);
			m_RewardList[itemId] += r.count;
		}

		// Counts monsters over the map's whole wave chain, following NextWave until it is 0 or
		// less. For example, 300 coins over 7 monsters gives 42 each, and the remaining 6 drop
		// with the last monster.
		int waveId = DataManager.Instance.BattleData[_mapID].Waves[0];
		int monsterCount = 0;
		while(waveId > 0)
		{
			monsterCount += DataManager.Instance.BattleWaveData[waveId].Monsters.Count;

			waveId = DataManager.Instance.BattleWaveData[waveId].NextWave;
		}

		if(monsterCount > 0)
			m_CoinPerMonster = m_RewardList[99999] / monsterCount;

		initMyTeam();
	}

	public void On_StartBoss(vectorAgentInfos mycard, SAgentInfo boss, long bossStartHealth, int BossRankingScore, long BossEndTime, EBossAttackType bossAttackType, float bossEnhance, SAllBattleData allBattleData)
	{
		DataManager.Instance.UpdateData(allBattleData);
		game.StartRecord();
		game.CreateBossGame(mycard, null, boss.cardID, bossStartHealth, bossEnhance, allBattleData.battleChangeMap);

		// No item drops are listed for a boss, but the coin key is still set because GenDropItem
		// reads it.
		m_RewardList[99999] = 0;

		initMyTeam();
	}

	public void On_StartPvP(vectorAgentInfos mycard, vectorAgentInfos opponent, SAllBattleData allBattleData)
	{
		DataManager.Instance.UpdateData(allBattleData);
		game.StartRecord();
		game.CreatePVPGame(mycard, opponent, new mapIntInt(), allBattleData.battleChangeMap);

		initMyTeam();
	}

	public void On_StartMinePvP(vectorAgentInfos alliesInfo, vectorAgentInfos enemysInfo, mapIntInt reward, MineHoleBattleData mineholebattledata, SAllBattleData allBattleData)
	{
		On_StartPvP(alliesInfo, enemysInfo, allBattleData);
	}

	public void On_StartLostIsland(vectorAgentInfos alliesInfo, vectorAgentInfos EnemysInfo, SAllBattleData allBattleData)
	{
		On_StartPvP(alliesInfo, EnemysInfo, allBattleData);
	}

	public void On_StartFight5Pvp(Fight5_FightType fighttype, vectorAgentInfos LeftAllyInfo, vectorAgentInfos RightAllyInfo, SAllBattleData allBattleData)
	{
		On_StartPvP(LeftAllyInfo, RightAllyInfo, allBattleData);
	}

	public void On_StartGuildMystPvp(vectorAgentInfos alliesInfo, vectorAgentInfos enemysInfo, SAllBattleData allBattleData)
	{
		On_StartPvP(alliesInfo, enemysInfo, allBattleData);
	}

	public void On_StartGuildPve(int playerGuildId, vectorAgentInfos guildpveallessInfo, mapInt64Int64 GuildBossHpInfos, SAllBattleData allBattleData)
	{
		// The guild's monsters start with the health earlier fights left them (by monster id).
		foreach(KeyValuePair<long, long> hp in GuildBossHpInfos)
			game.teams[1].startHp[(int)hp.Key] = hp.Value;
		// Uses the current map id and an empty reward list, so no item or coin drops are
		// scheduled.
		On_StartPvE(guildpveallessInfo, null, PlayerInfomation.Instance.MapID, new vectorRewardItems(), allBattleData);
	}

	public void On_OnlineWar_StartWar(uint battle_beginTime, vectorAgentInfos alliesInfo, vectorAgentInfos enemysInfo, SAllBattleData allBattleData, int DelayFrame)
	{
		DataManager.Instance.UpdateData(allBattleData);
		// Both sides seed with the war's start time, so their logic runs alike.
		game.ResetRandomSeed((int)battle_beginTime);
		On_StartRealPvP(alliesInfo, enemysInfo, 0);
		// DelayFrame becomes the first confirmed frame, so the logic can run that far before the
		// first frame message arrives.
		UpdateOnlineFrame(DelayFrame);
	}

	// The server relays every side's skill uses at the frame they take effect, and confirms the frame.
	public void On_OnlineWar_Frame(int FrameId, vecOnlineWar_ActionData Actions)
	{
		// Only skill actions are recorded into the replay, under the frame they belong to; other
		// action types are skipped here.
		foreach(OnlineWar_ActionData action in Actions)
		{
			if(action.ActionType == OnlineWar_ActionType.ActionType_Skill)
				game.replay.RecordOnlineAction(ReplayManager.eContrlType.UseSkill, FrameId, action.ActionParam);
		}
		UpdateOnlineFrame(FrameId);
		// The receipt is acknowledged after the target frame has been raised.
		CS_Main.Instance.g_commModule.SendMessageByBattleProtocol(ProtocolBattle_SendRequest.OnlineWar_FrameReceived(FrameId));
	}

	public void On_GameStart()
	{
		StartGame();
	}

	public void On_GameFinish(byte result, sbyte star, int bossID, int bossScore, vectorRewardItems rewardItems)
	{
		// The experience gained is what the server's updates added since Awake's snapshot, counted
		// over level-ups the way Panel_MatchEnd plays it.
		PlayerInfomation p = PlayerInfomation.Instance;
		// Example: before the battle, level 3 with 80 of 100 exp; now level 5 with 30 exp and
		// NeedExp 200. The gain is 100-80 + (5-3-1)*200 + 30 = 250.
		int exp = p.Level == p.PrevLevel ? p.EXP - p.PrevExp : p.PrevNeedExp - p.PrevExp + (p.Level - p.PrevLevel - 1) * p.NeedExp + p.EXP;
		MenuObject.Instance.On_MatchEnd(result, star, exp, star, rewardItems);
	}

	public void On_InGameItemUsed(int itemID)
	{
		game.replay.recordUseItem();
	}

	public void On_ReviveInBattleResult(EServerErrorType resultInfo, int cost)
	{
		// Hides the wait dialog and shows the localized error text for any result other than
		// success.
		PanelManagerCtrl.HideWait();
		if(resultInfo.Get() != (int)EServerErrorType.ESET_Success)
			PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(resultInfo));
	}

	public void On_StartRealPvP(ArrayList team1, ArrayList team2, int myteam)
	{
		game.StartRecord();
		game.CreateRealPVPGame(team1, team2, myteam);

		initMyTeam();
	}

	private void initMyTeam()
	{
		//loop agent list
		int i = 0;
		// Creates a view for each team 0 agent, then the assistant if there is one, then team 1,
		// all keyed by agent id. Dictionary.Add throws on a repeated id, so this must run once per
		// game.
		foreach(KeyValuePair<int, Agent> kp in game.teams[0].agents)
		{
			AgentUnity ag = PlayerCreatorUnity.CreateAgent(kp.Value);
			i++;

			agentDict.Add(kp.Key, ag);
		}

		if(game.teams[0].assistantAgent != null)
		{
			AgentUnity ag = PlayerCreatorUnity.CreateAgent(game.teams[0].assistantAgent);
			agentDict.Add(ag.Agent.id, ag);
		}

		foreach (KeyValuePair<int, Agent> kp in game.teams[1].agents)
		{
			AgentUnity ag = PlayerCreatorUnity.CreateAgent(kp.Value);
			agentDict.Add(kp.Key, ag);
		}

		// The UI is initialised only after every agent view exists.
		GameUI.instance.Init();

        battleReady = true;
	}

	public void StartGame()
	{
		game.StartGame();

		GameUI.instance.UpdateAgentInfo();
	}

	private void setCurrentAgent(Agent _agent)
	{
		m_CurrentAgent = _agent;
		// Each turn of team 0 gets a new ball to throw; the flick throws it while the player controls the card (an
		// online war's normal attacks are the logic's).
		if(_agent.teamId == 0)
		{
			if(m_CurrentBall != null)
				Destroy(m_CurrentBall.gameObject);
			// The new ball is a copy of m_FakeBall placed at the holder; agentMoveCoroutine throws
			// it at the target.
			m_CurrentBall = Instantiate(m_FakeBall, m_BallHolder.position, m_BallHolder.rotation) as ElementBall;
		}
		// Flicks are accepted only outside replays and network battles, on this client's team, and
		// for player-controlled agents.
		m_Controller.SetEnable(!isReplay && !game.netBattle && _agent.teamId == game.myTeamID && _agent.controlType == ControlType.Player);
	}

	public void GenDropItem(AgentUnity agent)
	{
		// A monster whose card id still has drops left drops one of that item, plus one coin
		// share.
		if(m_RewardList.ContainsKey(agent.Agent.cardId) && m_RewardList[agent.Agent.cardId] > 0)
		{
			m_RewardList[agent.Agent.cardId]--;
			GameUI.instance.Drop(agent, agent.Agent.cardId, 1);
		}

		if(m_CoinPerMonster > 0)
		{
			m_RewardList[99999] -= m_CoinPerMonster;
			GameUI.instance.Drop(agent, 99999, m_CoinPerMonster);
		}

		// print rest reward
		bool lastMonster = false;

		// The last kill of a final wave (NextWave 0) drops everything left, including the coin
		// remainder from the integer split.
		if(game.teams[1].IsDefeated
			&& DataManager.Instance.BattleWaveData[game.waveID].NextWave == 0)
			lastMonster = true;

		if(lastMonster)
		{
			// reward coin
			if(m_RewardList[99999] > 0)
			{
				GameUI.instance.Drop(agent, 99999, m_RewardList[99999]);
				m_RewardList[99999] = 0;
			}

			// The keys are copied first so counts can be zeroed inside the loop without changing
			// the collection being enumerated.
			List<int> cheatRemain = new List<int>(m_RewardList.Keys);

			foreach(int cheatKey in cheatRemain)
			{
				if(m_RewardList[cheatKey] > 0)
				{
					GameUI.instance.Drop(agent, cheatKey, m_RewardList[cheatKey]);
					m_RewardList[cheatKey] = 0;
				}
			}
		}
	}

	private void on_FlickEnd(Vector3 _direction, AgentUnity _target, int _hitPower, int _speed)
	{
		// Flicks made before any turn has started are ignored.
		if(m_CurrentAgent == null)
			return;
		// A flick that hit no agent goes to the enemy nearest its direction; if no enemy is alive,
		// nothing happens and input stays enabled.
		Agent target = _target != null ? _target.Agent : aimedEnemy(_direction);
		if(target == null)
			return;

		// Input stays off until setCurrentAgent enables it for the next turn; the target is
		// recorded for the replay before the logic acts.
		m_Controller.SetEnable(false);
		game.replay.recordActionTarget(m_CurrentAgent.id, target.id, _hitPower);
		game.AgentMakeMove(m_CurrentAgent, new Agent[] { target }, 0, _hitPower, _speed);
	}

	/// <summary>
	/// The living enemy the flick points at from the thrower: screen right is +x on the field and
	/// screen up is +z.
	/// </summary>
	private Agent aimedEnemy(Vector3 _direction)
	{
		// The 2D flick's y becomes field z, matching screen up.
		Vector3 aim = new Vector3(_direction.x, 0, _direction.y);
		Vector3 from = clientPosition(m_CurrentAgent.position);
		Agent best = null;
		// Starts below the lowest possible dot product of -1, so any living enemy is taken. An
		// enemy straight ahead (dot 1) beats one to the side (dot 0).
		float bestDot = -2f;
		foreach(Agent ag in game.teams[1 - m_CurrentAgent.teamId].agents.Values)
		{
			// The score is the cosine to each enemy scaled by the aim's length; that scaling is
			// the same for every enemy, so the ranking does not change.
			float dot = Vector3.Dot((clientPosition(ag.position) - from).normalized, aim);
			if(ag.IsAlive && dot > bestDot)
			{
				best = ag;
				bestDot = dot;
			}
		}
		return best;
	}

	private void on_GestureEnd(bool result)
	{
		if(result)
			m_GestureResult = 0;
		else
			m_GestureResult = 1;
	}

	public Vector3 clientPosition(b2Vec2 _serverVector)
	{
		// Logic coordinates are divided by 100 and their axes swapped: (250, 100) maps to (1, 0,
		// 2.5), then moves by the current tunnel's position.
		Vector3 pos = new Vector3(_serverVector.y / 100.0f, 0.0f, _serverVector.x / 100.0f);
		if(m_CurrentTunnel)
			pos += m_CurrentTunnel.transform.position;

		return pos;
	}

	public void showSkillHighlight(AgentUnity _ag, int _skillID)
	{
		StartCoroutine(skillCoroutine(_ag, _skillID));
	}

	private IEnumerator skillCoroutine(AgentUnity _ag, int _skillID)
	{
		_ag.SetLayer(LayerMask.NameToLayer("VFX"));

		m_MainLight.enabled = false;
		// The scene darkens: the main light goes off and the lightmaps are swapped for the off
		// texture, then everything is restored after the fade.
		lightmapSwitchOn(false);
		Color curAmb = RenderSettings.ambientLight;

		_ag.SetLayer(LayerMask.NameToLayer("Agent"));

		VFXManager.Instance.Play(VFXManager.Instance.commonVFX[0], _ag);
		UISoundManager.instance.Play("SkillFlash");

		bool slowdown = false;

		// Slows the game to 0.7 only from normal speed, and restores only a change it made itself,
		// so a pause is not overwritten. At 0.7, the 0.4 s scaled fade takes about 0.57 real
		// seconds.
		if(Time.timeScale == 1.0f)
		{
			slowdown = true;
			Time.timeScale = 0.7f;
		}

		float timer = 0.4f;
		while(timer >= 0.0f)
		{
			// p falls from 1 to 0, so the ambient light moves from its old colour toward grey and
			// then snaps back below.
			float p = timer / 0.4f;

			RenderSettings.ambientLight = Color.Lerp(Color.grey, curAmb, p);

			timer -= Time.deltaTime;

			yield return null;
		}

		RenderSettings.ambientLight = curAmb;
		m_MainLight.enabled = true;
		lightmapSwitchOn(true);

		if(slowdown)
			Time.timeScale = 1.0f;
	}

	private void lightmapSwitchOn(bool _on)
	{
		// The first call caches the scene's lightmaps and builds one dark copy per slot, all
		// sharing one loaded texture. A scene with no lightmaps leaves the count at 0, and every
		// later call returns early.
		if(lightMapCount == -1)
		{
			LightmapData[] datas = LightmapSettings.lightmaps;
			lightMapCount = datas.Length;

			// off
			if(lightMapCount > 0)
			{
				lightMapsOn = LightmapSettings.lightmaps;
				lightMapOff = new LightmapData[lightMapCount];
				Texture2D offTexture = Resources.Load<Texture>("Test/LightMapOff") as Texture2D;
				for(int i = 0; i < lightMapCount; i ++)
				{
					lightMapOff[i] = new LightmapData();
					lightMapOff[i].lightmapFar = offTexture;
				}
			}
		}

		if(lightMapCount <= 0)
			return;

		// Reassigns only when the state changes; LightmapSettings.lightmaps is replaced as a whole
		// array.
		if(_on != prevLightSwitch)
		{
			prevLightSwitch = _on;
			if(_on)
			{
				// switch on
				LightmapSettings.lightmaps = lightMapsOn;
			}
			else
			{
				// switch off
				LightmapSettings.lightmaps = lightMapOff;
			}
		}
	}

	private void on_GameEnd(int winTeam)
    {
        Log.WriteLine("win team: "+winTeam);

		m_WinTeam = winTeam;
		End();
		StartCoroutine(gameEndCoroutine());
	}

	private IEnumerator gameEndCoroutine()
	{
		if(isReplay)
		{
			// A replay ends at once as a win with no rewards, and nothing is reported to the
			// server.
			MenuObject.Instance.On_MatchEnd((int)Match_ResultType.WIN, 0, 0, 0, null);
			yield break;
		}

		// Only a winning local team gets the celebration: a camera drop, win animations for
		// survivors, and the win sound about 3 s in.
		if(m_WinTeam == game.myTeamID)
		{
			yield return new WaitForSeconds(1.0f);

			m_Camera.Move(new Vector3(0, -2f, 0));

			foreach (KeyValuePair<int, AgentUnity> kp in agentDict)
			{
				if(kp.Value.Agent.IsAlive)
					kp.Value.DoWin();
			}

			yield return new WaitForSeconds(2.0f);

			UISoundManager.instance.Play("Win");
		}

		if(game.gameType == MainGame.GameType.PVE)
		{
			// A story plays for a newly cleared map won by team 0, or for any PVE map id up to
			// 10003. The story key is the map id times 10 plus 1, so map 10002 uses 100021.
			if(( PlayerInfoDataTool.IsNewMap(PlayerInfomation.Instance.MapID) && m_WinTeam == 0 ) || PlayerInfomation.Instance.MapID <= 10003)
			{
				// have story board
				if(DataManager.Instance.StoryData.ContainsKey(PlayerInfomation.Instance.MapID*10 + 1))
				{
					PanelManagerCtrl.ShowDialog("Plot_Dlg");
					PanelManagerCtrl.GetDialogComponent<Panel_Plot>("Plot_Dlg").LoadPlot(PlayerInfomation.Instance.MapID*10 + 1);
					// The plot dialog calls onPlotEnd when it finishes, so the battle report waits
					// for the story.
					PanelManagerCtrl.GetDialogComponent<Panel_Plot>("Plot_Dlg").onFinished += new Panel_Plot.OnFinished(onPlotEnd);
					yield break;
				}
			}
		}
		onPlotEnd(0);

		yield return null;
	}

	private void onPlotEnd(int id)
	{
		// Map 10000 ends the tutorial battle and loads the main menu without reporting. Every
		// other battle sends the winner and the replay with the seconds since the Unix epoch from
		// SyncTime's clock, then shows a wait dialog.
		if(PlayerInfomation.Instance.MapID == 10000)
		{
			TutorialManager.Instance.EndFirstBattle();
			UIManager.LoadScene("Menu_Main");
		}
		else
		{
			CS_Main.Instance.g_commModule.SendMessageByBattleProtocol(ProtocolBattle_SendRequest.FinishBattle(m_WinTeam, 0, game.replay.GetReplayServerBase64(), (long)(SyncTime.GetSystemTime() - new System.DateTime (1970, 1, 1, 0, 0, 0, System.DateTimeKind.Unspecified)).TotalSeconds, false));
			PanelManagerCtrl.ShowWait(StringLoc.Loc("tWaiting"), -1);
		}
	}

    protected void on_NewWave()
    {
        // Stops the logic loop until newWaveCoroutine ends; resetting the remainder avoids a burst
        // of steps afterward.
        m_LoginRunning = false;
        m_RemainTime = 0;

        //create map
        Transform t = UnityEngine.Object.Instantiate(m_TunnelPrefab) as Transform;

        if (m_CurrentTunnel != null)
        {
            // Each tunnel is placed its length further along +z from the last one, so the field
            // moves forward wave by wave.
            t.position = m_CurrentTunnel.transform.position + Vector3.forward * m_CurrentTunnel.length;
        }
        else
        {
            t.position = Vector3.zero;
        }

        //update agent
        Tunnel oldTunnel = m_CurrentTunnel;
        // clientPosition uses the new tunnel from here on, while the old one is still shown.
        m_CurrentTunnel = t.GetComponent<Tunnel>();

        GameUI.instance.UpdateWave();

        StartCoroutine(newWaveCoroutine(oldTunnel));
    }

    IEnumerator newWaveCoroutine(Tunnel oldTunnel)
    {
        //wait for screen transition
        yield return new WaitForSeconds(1.5f);

        AudioSource fs = null;

        if (oldTunnel != null)
        {
            // Lets objects in the old tunnel react, such as SO_DisableObj, then moves this object
            // to the new tunnel's start over 2 s.
            oldTunnel.BroadcastMessage("OnNewWaveStart", SendMessageOptions.DontRequireReceiver);

            fs = UISoundManager.instance.Play("Footsteps-01", true);
            UISoundManager.instance.Play("Gate-Open");

            float _time = Time.time;
            Vector3 _startPos = transform.position;

            while (Time.time < _time + 2.0f)
            {
                transform.position = Vector3.Lerp(_startPos, m_CurrentTunnel.startPosition.position, (Time.time - _time) / 2.0f);
                yield return null;
            }
        }

        // Snaps exactly onto the start point; on the first wave this is the only move.
        transform.position = m_CurrentTunnel.startPosition.position;

        if (oldTunnel != null)
        {
            Destroy(oldTunnel.gameObject);
        }
        if (fs != null)
        {
            Destroy(fs.gameObject);
        }

        m_CurrentTunnel.BroadcastMessage("OnNewWaveEnd", SendMessageOptions.DontRequireReceiver);

        yield return new WaitForSeconds(0.5f);

        while (inPause)
            yield return null;

        // One logic step begins the wave. If the wave id read before that step has a WaveType
        // above 0, the boss entrance plays, with the camera on team 1's leader.
        int prevWaveId = game.waveID;
        game.Update();

        if (prevWaveId > 0 && DataManager.Instance.BattleWaveData [prevWaveId].WaveType > 0)
        {
            UISoundManager.instance.Play("Stinger-Boss");
            SoundManager.Instance. PlayMusic("BossFight-Loop", true, 3);

            // boss动态模型移动

            m_Camera.Follow(agentDict[game.teams[1].leaderId].transform, new Vector3(0, 0, 0));
            agentDict[game.teams[1].leaderId].OnBorn(true);
            // Waits until the boss's animation group is loaded before reading clip lengths from
            // it; a boss whose model doesn't load (no art) gets no entrance instead of holding the battle.
            float modelWaitEnd = Time.time + 3.0f;
            while(agentDict[game.teams[1].leaderId].AnimGroup == null && Time.time < modelWaitEnd)
                yield return null;

            if(agentDict[game.teams[1].leaderId].AnimGroup != null)
            {
                yield return new WaitForSeconds(agentDict[game.teams[1].leaderId].AnimGroup.clips[(int)eSkeletonAnimatorState.ADD_bigAtkBase].length);
                yield return new WaitForSeconds(agentDict[game.teams[1].leaderId].AnimGroup.clips[(int)eSkeletonAnimatorState.Idle].length);
            }

            m_Camera.Follow(null, Vector3.zero);
        }

        // Only now may Update run the fixed-step loop again.
        m_LoginRunning = true;
    }

    private void on_TurnEnd()
    {
        GameUI.instance.UpdateAgentInfo();

        // The next logic step waits one frame, so it runs outside the logic event that just fired.
        StartCoroutine(turnEndCoroutine());
    }

    private void on_NewAgent(Agent _ag)
    {
        AgentUnity ag = PlayerCreatorUnity.CreateAgent(_ag);
        agentDict.Add(_ag.id, ag);
    }

	private void on_NewObject(SkillObject _obj)
	{
		// Objects without an owner get no view; an owner must already have one in agentDict.
		if(_obj.owner != null)
		{
			AgentUnity ag = agentDict[_obj.owner.id];

			GameObject go = new GameObject();
			SkillObjectUnity obj = null;

			// Jump bullets get their own component and all others the base one; both receive the
			// owner's bullet effect for the skill.
			if(_obj.type == SkillObject.OBJ_TYPE.JumpBullet)
			{
				obj = go.AddComponent<JumpBulletObjectUnity>();
			}
			else
			{
				obj = go.AddComponent<SkillObjectUnity>();
			}

			obj.Set(_obj, ag.GetSkillVFX(_obj.skill.skillId).bulletVFX);
		}
	}

	IEnumerator turnEndCoroutine()
	{
		yield return null;

		game.Update();
	}

	private void on_AgentTurnStart(Agent _ag, List<HpDeltaInfo> hpDelta)
	{
		setCurrentAgent(_ag);
	}

	private void on_AgentMove(Agent _ag, Agent[] _target, int _attacktype, List<HpDeltaInfo> hpDeltaDict)
	{
		StartCoroutine(agentMoveCoroutine(_ag, _target, _attacktype, hpDeltaDict));
	}

	private IEnumerator agentMoveCoroutine(Agent _ag, Agent[] _target, int _attacktype, List<HpDeltaInfo> hpDeltaDict)
	{
		while(m_InTurnStart)
			yield return null;

		float deathTime = 0;

		GameUI.instance.ShowActiveVFX(false);

		// Read at the start. A positive value offers a special attack after the move and keeps
		// enemies at 0 shown hp alive on screen until then.
		int _specialType = game.waitingSpecialAttack;

		// Type 0 is a normal attack, a positive type is a skill, and a negative type only drops
		// the ball.
		if (_attacktype == 0)
		{
			if(_ag.teamId == 0)
			{
				// Team 0 throws two balls. The turn's ball hits the target's centre. m_FakeBall
				// flies to a point 20% of the way from the target, or from a weakness's owner,
				// toward that aim, and the camera follows it.
				m_FakeBall.transform.localPosition = Vector3.zero;
				m_CurrentBall.FlyTo(agentDict[_target[0].id].ModelCenter, false);
				UISoundManager.instance.Play("Attack-Throw");

				if(_target[0] is RaidBossWeakness)
					m_FakeBall.FlyTo(Vector3.Lerp(agentDict[(_target[0] as RaidBossWeakness).owner.id].ModelCenter, m_CurrentBall.Target, 0.2f), true);
				else
					m_FakeBall.FlyTo(Vector3.Lerp(agentDict[_target[0].id].ModelCenter, m_CurrentBall.Target, 0.2f), true);
				m_Camera.Follow(m_FakeBall.transform, new Vector3(0, 6f, -6f));

				// Waits until the real ball lands or is destroyed.
				while (m_CurrentBall != null && m_CurrentBall.isFlying)
					yield return null;

				m_Camera.Follow(null, Vector3.zero);
				m_Camera.Shake(0);
				UISoundManager.instance.Play("Attack-Impact");
			}
			else
			{
				// enemy attack
				m_Camera.Set(GameCamera.CameraPos.OnAttack, false);
				agentDict[_ag.id].DoAttack();

				while(!agentDict[_ag.id].agentAnimation.normalHit)
					yield return null;

				m_Camera.Shake(1);
				GameUI.instance.ShowBlood();
			}

			yield return null;

			foreach (HpDeltaInfo hpinfo in hpDeltaDict)
			{
                GameUI.instance.PrintHpText(hpinfo);

				// Only team 1 agents that lost health react; a death adds a 1 s wait before the
				// rest of the turn.
				if(hpinfo.value < 0 && game.teams[1].agents.ContainsKey(hpinfo.agentId))
				{
					if(agentDict[hpinfo.agentId].ShowHp <= 0 && _specialType <= 0)
					{
						agentDict[hpinfo.agentId].OnDeath();
						agentDict.Remove(hpinfo.agentId);
						deathTime = 1.0f;
					}
					else
					{
						agentDict[hpinfo.agentId].OnDamage();
					}
				}
			}

			GameUI.instance.UpdateAgentInfo();

			yield return new WaitForSeconds(deathTime);
		}
		else if(_attacktype > 0)
		{
			if(m_CurrentBall != null)
				Destroy(m_CurrentBall.gameObject);

			yield return StartCoroutine(agentSkillCoroutine(_ag, _target, _attacktype, hpDeltaDict));
		}
		else
		{
			if(m_CurrentBall != null)
				Destroy(m_CurrentBall.gameObject);
		}

		yield return new WaitForSeconds(0.5f);

		if(_specialType > 0)
		{
			m_Camera.Set(GameCamera.CameraPos.Standby, false);
			if(isReplay)
			{
				// A replay plays the special attack only if the logic reported its effect.
				if(m_SpecialAttackCachedInfo != null)
				{
					yield return StartCoroutine(specialAttackCoroutine(_specialType, _ag));
				}
			}
			else
			{
				m_GestureResult = -1;
				PanelManagerCtrl.ShowDialog("Gesture_Dlg");
				PanelManagerCtrl.GetDialogComponent<GestureControl>("Gesture_Dlg").Init(_specialType, on_GestureEnd);

				// Waits for the gesture unless auto is on, and auto counts as success.
				while(m_GestureResult < 0 && !isAuto)
					yield return null;
				
				PanelManagerCtrl.DestroyDialog("Gesture_Dlg");

				if(m_GestureResult == 0 || isAuto)
				{
					// Recorded for the replay, then applied to the logic before its effects are
					// played.
					game.replay.recordSpecialAttack( _ag.id);
					game.UseSpecialAttack(_ag);
					yield return StartCoroutine(specialAttackCoroutine(_specialType, _ag));
				}
			}
		}

		deathTime = 1.0f;

		// remove dead agent in UI
		List<AgentUnity> enemyList = new List<AgentUnity>(agentDict.Values);

		// Views of agents whose logic health is 0 play their death. Enemies leave agentDict
		// through the list copy, and a non-fake enemy's death stretches the wait to 2.5 s.
		foreach (AgentUnity enemy in enemyList)
		{
			if(enemy.Agent.health <= 0)
			{
				enemy.OnDeath();

				if(enemy.Agent.teamId == 1)
				{
					agentDict.Remove(enemy.Agent.id);

                    if(!enemy.IsFake)
					    deathTime = 2.5f;
				}
			}
		}

		m_Camera.Set(GameCamera.CameraPos.Standby, false);

		foreach(KeyValuePair<int, AgentUnity> kp in agentDict)
		{
			kp.Value.UpdateVFX();
		}

		yield return new WaitForSeconds(deathTime);

		//! update monsters wite wavwid
		yield return StartCoroutine(updateAgentCoroutine());

		// Enemies the logic added in the meantime get views first, then the next logic step runs.
		game.Update();
	}

	private IEnumerator agentSkillCoroutine(Agent _ag, Agent[] _target, int _skillID, List<HpDeltaInfo> hpDeltaDict)
	{
		yield return null;
	}

	private void on_SpecialAttack(int _type, List<HpDeltaInfo> hpDeltaInfo)
	{
		m_SpecialAttackCachedInfo = hpDeltaInfo;
	}

	private IEnumerator specialAttackCoroutine(int _type, Agent _ag)
	{
		// _type picks the effect and names the sound, so type 2 plays "Gesture2".
		VFXManager.Instance.Play(VFXManager.Instance.specialAttackVFX[_type], agentDict[_ag.id]);
		UISoundManager.instance.Play("Gesture"+_type);

		yield return new WaitForSeconds(0.5f);
		m_Camera.Shake(1);

		if(m_SpecialAttackCachedInfo != null)
		{
			foreach(HpDeltaInfo info in m_SpecialAttackCachedInfo)
			{
	            GameUI.instance.PrintHpText(info);

				if(info.value < 0)
				{
					// Allies can die here as well, but only enemies are removed from agentDict.
					if(agentDict[info.agentId].ShowHp <= 0)
					{
						agentDict[info.agentId].OnDeath();
						if(agentDict[info.agentId].Agent.teamId == 1)
							agentDict.Remove(info.agentId);
					}
					else
					{
						agentDict[info.agentId].OnDamage();
					}
				}
			}
		}

		List<AgentUnity> enemyList = new List<AgentUnity>(agentDict.Values);

		foreach (AgentUnity enemy in enemyList)
		{
			if(enemy.Agent.health <= 0)
			{
				enemy.OnDeath();

				if(enemy.Agent.teamId == 1)
				{
					agentDict.Remove(enemy.Agent.id);
				}
			}
		}

		GameUI.instance.UpdateAgentInfo();

		yield return new WaitForSeconds(2.5f);

		// Cleared after playing, so a later replay special attack finds nothing stale.
		m_SpecialAttackCachedInfo = null;
	}

	private IEnumerator updateAgentCoroutine()
	{
		// Creates views for living enemies that have none, half a second apart.
		foreach (KeyValuePair<int, Agent> kp in game.teams[1].agents)
		{
			if (kp.Value.IsAlive && !agentDict.ContainsKey(kp.Key))
			{
				AgentUnity ag = PlayerCreatorUnity.CreateAgent(kp.Value);
				agentDict.Add(kp.Key, ag);

				yield return new WaitForSeconds(0.5f);
			}
		}
	}

	private void on_HpInfo(HpDeltaInfo info)
	{
        GameUI.instance.PrintHpText(info);
	}
}
