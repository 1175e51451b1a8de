/*
 * The in-battle HUD is a singleton: Awake publishes it through the static instance, Start hooks up
 * pause input and the match-end event, and OnDestroy undoes those hooks. Init must run once
 * MainGameUnity's game exists. It binds the player's team to card items and stores the wave total
 * that the wave label and new-wave effect show. Game code calls the public methods to spawn health
 * bars, damage text, drops and wave or skill effects as children of this transform. Update redraws
 * the remaining-time clock every frame, and the press, hover and select callbacks feed
 * IsClickOnUI.
 */
using UnityEngine;
using System.Collections.Generic;
using LogicModule;

/** 
  *@brief 战斗内的头像UI
*/
public class GameUI : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is null before the HUD wakes and after it is
	/// destroyed.
	/// </summary>
	public static GameUI instance = null;
	
	[SerializeField]
	private Transform m_UIGroup;
	[SerializeField]
	private NGUILabel m_EnemyTurnHint;
	[SerializeField]
	private NGUILabel m_SkillNotReadyHint;
	[SerializeField]
	private Transform m_HealthBarPrefab;
	[SerializeField]
	private IngameHealthBar m_BossHealthBar;
	[SerializeField]
	private List<IngameCardItem> m_PlayerItems;
	[SerializeField]
	private IngameCardItem m_AssistItem;
	
	[SerializeField]
	private Transform[] m_PlayerActiveVFXPrefab;
	private Transform m_PlayerActiveVFX;
	
	[SerializeField]
	private Transform m_DamageTextPrefab;
	
	[SerializeField]
	private TweenAlpha m_Blood;
	[SerializeField]
	private List<NGUITexture> m_BloodImage;

    [SerializeField]
    private XUIButton m_PauseBtn;
    [SerializeField]
    private XUIButton m_ForwardBtn;
    [SerializeField]
    private AutoBtn m_AutoBtn;
    [SerializeField]
    private NGUILabel m_WaveText;
    [SerializeField]
    private NGUILabel m_TimeText;
    [SerializeField]
    private NGUISlider m_SpeedSlider;
	[SerializeField]
	private List<DropNum> m_DropNum;
	[SerializeField]
	private List<Transform> m_DropItem;
	
	[SerializeField]
	private Transform m_BossWaveVFX;
	
	[SerializeField]
	private Transform m_NewWaveVFX;
	
	[SerializeField]
	private Transform m_SkillUseVFX;

    private bool m_isControllerOn = false;

    private bool m_is3DSelected = false;

    /// <summary>
    /// True only while neither the press/hover flag nor the select flag is set.
    /// </summary>
    public bool IsClickOnUI
    {
        get
        {
            return !m_isControllerOn && !m_is3DSelected;
        }
    }

    /// <summary>
    /// Counts UpdateWave calls and feeds ShowNewWave; m_WaveTotal is set in Init.
    /// </summary>
    private int m_WaveNum;
    private int m_WaveTotal;
	#region Unity function
	
	// Use this for initialization
	void Awake ()
	{
		instance = this;
	}

	void Start () {
        PlayerInfoDataTool.SaveOldCard();
        // The same pause handler is registered with the input manager below, and OnDestroy
        // unregisters both the input hook and the match-end handler, so a destroyed HUD is not
        // called back.
        m_PauseBtn.AddClickDelegate(pauseDelegate);
		MenuObject.Instance.onMatchEnd += on_MatchEnd;

        InputManager.Instance.Register(pauseDelegate);
    }

    void OnDestroy()
    {
        instance = null;
        MenuObject.Instance.onMatchEnd -= on_MatchEnd;

        InputManager.Instance.UnRegister(pauseDelegate);
    }
	
    void Update()
    {
        if (MainGameUnity.instance != null)
        {
            // Converts the remaining frames to seconds at 30 frames each with integer division.
            // For example, timeLimit 5400 and frameId 1800 give 3600 / 30 = 120, shown as "2:00";
            // the {1:00} format pads the seconds to two digits.
            int time = (MainGameUnity.instance.game.timeLimit - (int)MainGameUnity.instance.game.frameId) / 30;
            m_TimeText.text = string.Format("{0}:{1:00}", time / 60, time % 60);
            // From 30 seconds left and below, the clock turns red.
            if (time <= 30)
            {
                m_TimeText.color = Color.red;
            }
            else
            {
                m_TimeText.color = Color.green;
            }
        }
    }
	#endregion
	#region API
	/// <summary>
	/// 初始化，
	/// 设置角色信息，
    /// 根据队伍长度设置位置
	/// </summary>
	public void Init()
	{
		Dictionary<int, Agent> team = MainGameUnity.instance.game.teams[MainGameUnity.instance.game.myTeamID].agents;
		int i = 0;
        int first = -1;
		foreach (KeyValuePair<int, Agent> one in team)
		{
			// Cards are filled in the dictionary's enumeration order, so the team must have no
			// more agents than m_PlayerItems has entries.
			m_PlayerItems[i++].Set(one.Value);
            if (first < 0)
            {
                first = one.Key;
            }
		}

		// Leftover cards are hidden and keep a null Agent, which is what UpdateAgentInfo and
		// GetCardItem skip.
		for (; i < m_PlayerItems.Count; i++)
		{
			m_PlayerItems[i].Show(false);
		}

        Vector3 pos = m_PlayerItems[0].transform.parent.localPosition;
        // Shifts the card row left by 280 per pair of agents, using integer division: 1 agent
        // gives 0, 3 give -280 and 4 give -560.
        pos.x = -280 * (team.Count / 2);
        m_PlayerItems[0].transform.parent.localPosition = pos;

        // Maps with a positive id take the wave total from their battle data, and tutorials hide
        // the auto and pause buttons. Otherwise the wave label is cleared and the total is 1.
        if (MainGameUnity.instance.game.mapID > 0)
        {
            m_WaveTotal = DataManager.Instance.BattleData[MainGameUnity.instance.game.mapID].Waves.Count;
            if (MainGameUnity.instance.IsTutorial)
            {
                m_AutoBtn.gameObject.SetActive(false);
                m_PauseBtn.gameObject.SetActive(false);
            }
            else
            {
                m_AutoBtn.gameObject.SetActive(true);
            }
        }
        else
        {
            m_WaveText.text = string.Empty;
            m_WaveTotal = 1;
            m_AutoBtn.gameObject.SetActive(true);
        }
	}

	public void UpdateAgentInfo()
	{
		for (int i = 0; i < m_PlayerItems.Count; i++)
		{
			if (m_PlayerItems[i].Agent == null)
			{
				continue;
			}
			m_PlayerItems[i].UpdateInfo();
		}
	}

    /// <summary>
    /// Returns the card whose agent id matches, or null when no bound card has that id.
    /// </summary>
    public IngameCardItem GetCardItem(int id)
    {
        for (int i = 0; i < m_PlayerItems.Count; i++)
        {
            if (m_PlayerItems[i].Agent == null)
            {
                continue;
            }
            if (m_PlayerItems[i].Agent.id == id)
            {
                return m_PlayerItems[i];
            }
        }
        return null;
    }

	/**
	* @brief 为角色创建血条
	*/
	public void CreateHealthBar( AgentUnity _ag )
	{	
		// Bosses reuse the single pre-placed boss bar and rebind it on each call. Every other
		// agent gets a new bar instance.
		if (_ag.Agent.type == AgentType.Boss)
		{
			m_BossHealthBar.gameObject.SetActive(true);
			m_BossHealthBar.Set(_ag);
		}
		else
		{
            Transform bar = Instantiate( m_HealthBarPrefab ) as Transform;
            // Assigning parent keeps the world transform, so local scale and rotation are reset
            // afterwards to match the HUD.
            bar.parent = this.transform;
			bar.localScale = Vector3.one;
			bar.localRotation = Quaternion.identity;

            bar.GetComponent<IngameHealthBar>().Set(_ag);
		}
	}
	
	/**
	* @brief 打印伤害文字
	*/
	public void PrintHpText( HpDeltaInfo info)
	{
        // Deltas for agents missing from agentDict produce no text.
        if (!MainGameUnity.instance.agentDict.ContainsKey(info.agentId))
        {
            return;
        }

		Transform damage = Instantiate( m_DamageTextPrefab ) as Transform;
		damage.parent = this.transform;
		damage.localScale = Vector3.one;
		damage.localRotation = Quaternion.identity;
		
		damage.GetComponent<DamageText>().Set(info);
	}

	/**
	* @brief 战败展示
	*/
	public void ShowBlood( )
	{
		// Random.Range with ints excludes the upper bound, so exactly one image index is chosen
		// and only that image is shown. An empty list shows nothing before the tween restarts.
		int index = Random.Range(0, m_BloodImage.Count);
		for( int i = 0; i < m_BloodImage.Count; i++ )
		{
			m_BloodImage[i].gameObject.SetActive( index == i );
		}
		
		m_Blood.Reset();
		m_Blood.Play(true);
	}
	
	/**
	* @brief 显示sp满了特效
	*/
	public void ShowActiveVFX( bool _val )
	{
		if( m_PlayerActiveVFX != null )
		{
			m_PlayerActiveVFX.gameObject.SetActive( _val );
		}
	}
	
	/**
	* @brief 显示掉落
	*/
	public void Drop( AgentUnity agent, int _itemId, int count )
	{	
		// Scatters the drop up to 2 units along x and z around the agent.
		Vector3 pos = agent.transform.position + Vector3.right * Random.Range(-2f, 2f) + Vector3.forward * Random.Range(-2f, 2f);
		int index = -1;
		// Ids from 99999 to 100021 use slot 0 without an item-data lookup. Other ids use slot 1
		// when their ItemType is 1 or 16, and slot 2 otherwise. The same index selects both the
		// prefab and its DropNum.
		if (_itemId > 99998 && _itemId < 100022)
		{
			index = 0;
		}
		else
		{
			UseItemData itemdata = DataManager.Instance.ItemData[_itemId];
			if (itemdata.ItemType == 1 || itemdata.ItemType == 16)
			{
				index = 1;
			}
			else
			{
				index = 2;
			}
		}
		
		Transform item = Instantiate(m_DropItem[index], pos, Quaternion.identity) as Transform;
		item.GetComponent<DropItem>().Set(_itemId, count, m_DropNum[index]);
	}
	
	public void UpdateWave()
	{
		m_WaveNum++;
        // The label shows the game's own waveNum, while the local counter only feeds the new-wave
        // effect.
        m_WaveText.text = string.Format("{0}/{1}", MainGameUnity.instance.game.waveNum, m_WaveTotal);
	}
	
	/**
	* @brief 显示BOSS出现
	*/
	public void ShowBossWave()
	{
		Transform vfx = Instantiate(m_BossWaveVFX) as Transform;
		vfx.parent = this.transform;
		vfx.localScale = Vector3.one;
		vfx.localRotation = Quaternion.identity;

        UISoundManager.instance.Play("Stinger-Boss");
        // Plays the boss stinger and switches the background music to the looping boss track.
        SoundManager.Instance.PlayMusic("BossFight-Loop", true, 3f);
	}
	
	/**
	* @brief 显示下一波出现
	*/
	public void ShowNewWave()
	{
		Transform vfx = Instantiate(m_NewWaveVFX) as Transform;
		vfx.parent = this.transform;
		vfx.localScale = Vector3.one;
		vfx.localRotation = Quaternion.identity;
		vfx.GetComponentInChildren<NGUILabel>().text = string.Format(StringLoc.Loc("fWave"), m_WaveNum, m_WaveTotal);
	}
	
	/**
	* @brief 技能CD提示
	*/
	public void ShowSkillHint()
	{
		// Resetting before playing restarts the hint from the start even if it is mid-tween.
		m_SkillNotReadyHint.GetComponent<NGUITweener>().Reset();
		m_SkillNotReadyHint.enabled = true;
		m_SkillNotReadyHint.GetComponent<NGUITweener>().Play(true);
	}
	
	/**
	* @brief 显示技能使用
	*/
	public void ShowSkillUse( int skillID)
	{
		Transform vfx = Instantiate(m_SkillUseVFX) as Transform;
		vfx.parent = this.transform;
		vfx.localScale = Vector3.one;
		vfx.localRotation = Quaternion.identity;
        vfx.GetComponentInChildren<NGUILabel>().text = DataManager.Instance.SkillData[skillID].Name;
	}

    public void ShowAuto()
    {
        m_AutoBtn.gameObject.SetActive(true);
    }

    public void SetSlider(float speed)
    {
        // Maps speed linearly onto the slider: 2200 gives 0.5, and anything from 4400 up gives 1.
        m_SpeedSlider.sliderValue = Mathf.Clamp01(speed / 4400);
    }

    private void OnPress(bool isOn)
    {
        // Press and hover write the same flag, so whichever event arrives last decides its value.
        m_isControllerOn = isOn;
    }

    private void OnSelect(bool isOn)
    {
        m_is3DSelected = isOn;
    }

    private void OnHover(bool isOn)
    {
        m_isControllerOn = isOn;
    }
    
    private void OnDrag(Vector2 delta)
    {
        MainGameUnity.instance.MainCamera.RotateView(delta);
    }

    /// <summary>
    /// Losing focus or being suspended opens the pause dialog and pauses the game.
    /// </summary>
    private void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            pauseDelegate();
        }
    }

    /// <summary>
    /// The parameterless overload serves the input manager and OnApplicationPause, and it forwards
    /// to the button handler.
    /// </summary>
    private void pauseDelegate()
    {
        pauseDelegate(null);
    }

    private void pauseDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowDialog("GamePause_Dlg");
        MainGameUnity.instance.Pause(true);
    }

    private void forwardDelegate(bool val)
    {
        if (val)
        {
            // Game speed is doubled while the toggle is on and reset to normal when it is off.
            Time.timeScale = 2.0f;
        }
        else
        {
            Time.timeScale = 1.0f;
        }
    }

    private void autoDelegate(bool val)
    {
        if (MainGameUnity.instance == null)
        {
            return;
        }
        // Only the player's own team is switched, and each agent's change is recorded in the replay.
        foreach (KeyValuePair<int, Agent> agent in MainGameUnity.instance.game.teams[MainGameUnity.instance.game.myTeamID].agents)
        {
            MainGameUnity.instance.game.replay.recordTurnAI(agent.Key, val);
            if (val)
            {
                agent.Value.ChangeControlType(ControlType.AI);
                // Turning auto on speeds the game to 1.5 only when PlayerInfomation's MapID is not
                // -1, and turning it off always restores 1.
                if (PlayerInfomation.Instance.MapID != -1)
                {
                    Time.timeScale = 1.5f;
                }
                MainGameUnity.instance.isAuto = true;
            }
            else
            {
                agent.Value.ChangeControlType(ControlType.Player);
                Time.timeScale = 1.0f;
                MainGameUnity.instance.isAuto = false;
            }
        }
    }

    private void on_MatchEnd(byte WinTeamID, sbyte Flag, int exp, int mapStar, vectorRewardItems RewardItemIDList)
    {
        // Time scale is global, so it is reset before any result dialog appears.
        Time.timeScale = 1;
        if (!MainGameUnity.instance.isReplay)
        {
            PanelManagerCtrl.HideWait();
            if (MainGameUnity.instance.game.gameType == MainGame.EGameStyle.eGameStyle_Boss)
            {
                PanelManagerCtrl.ShowDialog("BossEnd_Dlg");
                PanelManagerCtrl.GetDialogComponent<Panel_BossEnd>("BossEnd_Dlg").Set(RewardItemIDList);
            }
            else
            {
                PanelManagerCtrl.ShowDialog("MatchEnd_Dlg");
                PanelManagerCtrl.GetDialogComponent<Panel_MatchEnd>("MatchEnd_Dlg").Set(WinTeamID, mapStar, exp, RewardItemIDList);
            }
            // The battle HUD group is hidden once a result dialog for a live match is shown.
            // Replays get a popup instead.
            m_UIGroup.gameObject.SetActive(false);
        }
        else
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tReplayEnd"), onReplayEndPopup);
        }

    }
    private void onReplayEndPopup(PopupEndResult res)
    {
        UIManager.LoadScene("Menu_Main");
        // After a replay, the main menu opens on the PVP start panel or the battle history panel
        // depending on the flag, and the flag is then cleared.
        if (MineHistroyItem.Flag)
        {
            Scene_Main.StartPanelName = "PVPStart_Panel";
        }
        else
        {
            Scene_Main.StartPanelName = "BattleHistory_Panel";
        }
        MineHistroyItem.Flag = false;
    }

    public void ShowPanel(bool IsShow)
    {
        if (!IsShow)
        {
            NGUITools.SetActive(gameObject,false);
        }
        else
        {
            NGUITools.SetActive(gameObject, true);
        }
    }

	#endregion
}
