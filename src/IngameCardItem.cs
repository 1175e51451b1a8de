/*
 * Shows one battle agent as a card with HP and AP bars, buff icons and effects, and turns a tap on
 * the card into that agent's skill. Set binds the agent and builds the card under the holder.
 * Every Update compares the agent's health with the value cached on the previous frame to spawn
 * hurt or heal effects, then refreshes the bars and effect states. A tap goes to the network in
 * online battles, and is recorded to the replay and applied to the game directly otherwise.
 */
using UnityEngine;

public class IngameCardItem : MonoBehaviour
{
    [SerializeField] private GameObject m_InfoGroup;
    [SerializeField] private NGUISlider m_HpBar;
    [SerializeField] private NGUISlider m_ApBar;
    [SerializeField] private Transform m_Holder;
    [SerializeField] private BuffIcon m_BuffIcon;
    [SerializeField] private NGUITweener m_DangerVFX;
    [SerializeField] private GameObject m_ActiveVFX;
    [SerializeField] private Transform m_FullAPVFXPrefab;
    [SerializeField] private Transform m_HurtVFXPrefab;
    [SerializeField] private Transform m_HealVFXPrefab;
    [SerializeField] private GameObject m_Gray;
    /// <summary>
    /// Created once in Start under the holder and only toggled after that; UpdateVFX and UpdateInfo
    /// expect Start to have run.
    /// </summary>
    private GameObject m_FullAPVFX;

    /// <summary>
    /// Health seen on the previous UpdateInfo call. It starts at 0, so the first refresh spawns no
    /// hurt or heal effect.
    /// </summary>
    private long m_CacheHp;
    private AudioSource m_SkillSFX;

    public LogicModule.Agent Agent { get; private set; }

    public Transform Holder { get { return m_Holder; } }

    void Start()
    {
        gameObject.GetComponent<XUIButton>().AddClickDelegate(clickDelegate);
        // The full-AP effect sits 2 units toward the camera from the card so it draws in front of
        // it.
        Transform vfx = Instantiate(m_FullAPVFXPrefab) as Transform;
        vfx.parent = m_Holder;
        vfx.localPosition = Vector3.back * 2f;
        vfx.localScale = Vector3.one;
        m_FullAPVFX = vfx.gameObject;
        m_FullAPVFX.SetActive(false);
    }

    public void Set(LogicModule.Agent _ag)
    {
        Agent = _ag;
        m_BuffIcon.Set(_ag);
        // A new card object is created under the holder on every call.
        CardInfo info = new CardInfo(_ag.cardId, _ag.level);
        GameObject obj = Instantiate(PrefabManager.Instance.CardPrefab) as GameObject;
        obj.transform.parent = m_Holder;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.transform.localRotation = Quaternion.identity;
        obj.GetComponent<CardItem>().Set(info);

        UpdateInfo();
    }

    public void Show(bool _val)
    {
        gameObject.SetActive(_val);
    }

    void Update()
    {
        UpdateInfo();
    }

    public void ShowAssist()
    {
        if (Agent != null)
        {
            m_ActiveVFX.SetActive(Agent.CanUseSkill());
        }
    }

    public void UpdateVFX()
    {
        m_FullAPVFX.SetActive(Agent.ap == Agent.maxAP);
    }

    public void UpdateInfo()
    {
        // A zero maxAP also returns early, before the AP ratio divides by it.
        if (Agent == null || Agent.maxAP == 0)
        {
            return;
        }

        // A drop in health spawns the hurt effect 4 units in front of the card, plays the card
        // animation on the holder's parent and plays an impact sound; a rise spawns only the heal
        // effect.
        if (Agent.health < m_CacheHp && m_CacheHp > 0)
        {
            Transform vfx = Instantiate(m_HurtVFXPrefab, m_Holder.position + Vector3.back * 4f, Quaternion.identity) as Transform;
            m_Holder.parent.animation.Play("Card_Ani");
            UISoundManager.instance.Play("Player_AttackImpact");
        }
        else if (Agent.health > m_CacheHp && m_CacheHp > 0)
        {
            Transform vfx = Instantiate(m_HealVFXPrefab, m_Holder.position + Vector3.back * 4f, Quaternion.identity) as Transform;
        }
        m_HpBar.sliderValue = Agent.HpPercent;
        m_ApBar.sliderValue = (float)Agent.ap / (float)Agent.maxAP;

        // A dead card is grayed with its danger and full-AP effects hidden.
        if (Agent.health <= 0)
        {
            m_Gray.SetActive(true);
            m_DangerVFX.gameObject.SetActive(false);
            m_FullAPVFX.SetActive(false);
        }
        else
        {
            // An assist card stays gray until its AP is full and shows the active effect whenever
            // its skill can be used; other living cards are never gray.
            if (Agent.assist)
            {
                m_ActiveVFX.SetActive(Agent.CanUseSkill());
                m_Gray.SetActive(Agent.ap != Agent.maxAP);
            }
            else
            {
                m_Gray.SetActive(false);
            }
            // The danger effect is shown below 30% HP, and is only activated when inactive so a
            // running tween isn't restarted.
            if(Agent.HpPercent < 0.3f)
            {
                if (!m_DangerVFX.gameObject.activeSelf) 
                {
                    m_DangerVFX.gameObject.SetActive(true);
                }
            }
            else
            {
                m_DangerVFX.gameObject.SetActive(false);
            }

            m_FullAPVFX.SetActive(Agent.ap == Agent.maxAP && !MainGameUnity.instance.WaveIniting);
        }
        // Cached last so the next frame's comparison sees this frame's health.
        m_CacheHp = Agent.health;
    }

    private void clickDelegate(GameObject obj)
    {
        // Taps are ignored while a wave starts, after the game ends and on cards the player
        // doesn't control.
        if(MainGameUnity.instance.WaveIniting || MainGameUnity.instance.game.gameEnd)
        {
            return;
        }

        if(Agent.controlType != LogicModule.CONTROL_TYPE.PLAYER)
        {
            return;
        }

        if (Agent.CanUseSkill())
        {
            if (MainGameUnity.instance.game.netBattle)
            {
				// Online, only the action carrying the agent id is sent. Offline, the first skill
				// is recorded to the replay and applied at once with no chosen targets.
				OnlineWar_ActionData action = new OnlineWar_ActionData();
				action.ActionType = OnlineWar_ActionType.ActionType_Skill;
				action.ActionParam = Agent.id;

				CS_Main.Instance.g_commModule.SendMessageByBattleProtocol(
					ProtocolBattle_SendRequest.OnlineWar_Action_request(action));
            }
            else
            {
                MainGameUnity.instance.game.replay.recordUseSkill(Agent.id, Agent.skill[0].skillId);
                MainGameUnity.instance.game.AgentMakeMove(Agent, null, Agent.skill[0].skillId, 0, 0);
            }
        }
        else
        {
            GameUI.instance.ShowSkillHint();
        }
    }
}
