/*
 * Draws a unit's health bar with a lagging damage strip, an AP bar and buff icons, and keeps
 * ordinary units' bars pinned above the unit's head on the UI. Set binds the bar to an AgentUnity
 * and registers it with that unit. UpdateValue refreshes HP and restarts a five-second visibility
 * window. Each frame, Update eases the damage strip down to the HP fill, syncs AP and rage
 * effects, and moves or hides the bar. Boss bars never follow or hide, and they fill up from zero
 * in a coroutine.
 */
using LogicModule;

using UnityEngine;
using System.Collections;

public class IngameHealthBar : MonoBehaviour {

	/// <summary>
	/// Indexed by the agent's teamId in Set: team 0 gets green and team 1 gets red. Any other
	/// teamId falls outside the array.
	/// </summary>
	static public Color[] FillColor = new Color[]{Color.green, new Color(1.0f, 0f, 0f , 1f)};

	public bool isBoss = false;//是不是Boss

	[SerializeField]
	NGUISlider m_Bar;//血条

	[SerializeField]
	Transform m_HurtBar;//伤害条

	[SerializeField]
	NGUITweener m_DangerTween;//危险提示

	[SerializeField]
	BuffIcon m_BuffIcon;//Buff图标

	[SerializeField]
	NGUISlider m_ApBar;//AP条

	[SerializeField]
	Transform m_FullAPVFX;//AP满了的时候的背景特效

    [SerializeField]
    Transform m_BossRageVFX;//Boss

	AgentUnity m_Agent;
	float m_HurtSpeed;//伤害条缩减的速度
	float m_ShowTime;//显示的时间，当一定时间之后如果没有挨打什么都不显示

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		Vector3 velocity = m_Bar.foreground.localScale;
		
		//伤害显示比较慢
		if(m_HurtBar.localScale.x > velocity.x){
			
			// The shrink step grows by 5 per second on every frame, so the damage strip starts
			// slowly and then speeds up; at 60 fps the first step is about 0.083 and the second
			// about 0.167.
			m_HurtSpeed += Time.deltaTime * 5;
			float toW = m_HurtBar.localScale.x - m_HurtSpeed;
			if(toW < velocity.x){
				toW = velocity.x;
			}
			// Kept at a tiny positive width rather than zero, even when HP reaches zero.
			if(toW <= 0){
				toW = 0.001f;
			}
			m_HurtBar.localScale = new Vector3(toW, velocity.y, velocity.z);
		}
		else{
			// Once the strip has caught up, or after healing, it snaps to the fill and its
			// acceleration starts again from zero.
			m_HurtBar.localScale = velocity;
			m_HurtSpeed = 0;
		}

		// A maxAP of zero is skipped, which also avoids dividing by zero.
		if(m_Agent != null && m_ApBar != null && m_Agent.Agent.maxAP != 0){
			m_ApBar.sliderValue = (float)m_Agent.Agent.ap/m_Agent.Agent.maxAP;
			if(m_FullAPVFX != null)
				m_FullAPVFX.gameObject.SetActive(m_Agent.Agent.ap == m_Agent.Agent.maxAP);
            if(m_BossRageVFX != null)
                m_BossRageVFX.gameObject.SetActive(m_Agent.Agent.buff.ContainsKey(GameBuff.BF_TYPE.BF_BOSSRAGE));
		}

		// Boss bars stay where they were placed and never time out.
		if(isBoss) return;

		//跟随怪物
		if(m_Agent != null){
			Vector3 pos = MainGameUnity.instance.MainCamera.camera.WorldToScreenPoint(m_Agent.HeadPoint.position + Vector3.up * 0.5f);
			// A negative z means the head is behind the camera, so the bar is hidden; positioning
			// still runs afterwards.
			if(pos.z < 0){
				SetActive(false);
			}
			pos = CameraTool.uiCamera.cachedCamera.ScreenToWorldPoint(pos);
			transform.position = new Vector3(pos.x, pos.y, transform.position.z);

			// Hidden five seconds after the last UpdateValue stamped m_ShowTime.
			if(Time.time - m_ShowTime > 5){
				SetActive(false);
			}
		}
		else{
			// Once MakeEmpty has cleared the agent, the bar removes itself the next time it
			// updates.
			Destroy(gameObject);
		}
	}

	public void Set(AgentUnity ag){
		SetActive(true);

		m_Agent = ag;

		m_BuffIcon.Set(ag.Agent);

		//Boss的值要一点一点增大
		m_Bar.sliderValue = ag.Agent.HpPercent;
		if(!isBoss){
			m_Bar.foreground.GetComponent<NGUISprite>().color = FillColor[ag.Agent.teamId];
			m_HurtBar.GetComponent<NGUISprite>().color = FillColor[ag.Agent.teamId];
		}


		ag.SetHealthBar( this );
		// UpdateValue activates the bar and stamps the show time; the non-boss branch below then
		// hides it again until the next UpdateValue.
		UpdateValue();

		m_HurtBar.localScale = m_Bar.foreground.localScale;
		if (isBoss) {
			// Boss bars restart at zero with the damage strip matched to them, and the coroutine
			// fills them. The coroutine can start because UpdateValue has just activated the
			// object.
			m_Bar.sliderValue = 0;
			m_HurtBar.localScale = m_Bar.foreground.localScale;

			StartCoroutine(bossStartCoroutine());
		} else {
			SetActive(false);
		}
	}

	public void UpdateVFX(){
	}

	public void MakeEmpty(){
		m_Agent = null;
		SetActive(false);
	}

	public void SetActive(bool _show){
		gameObject.SetActive(_show);
	}

	public void UpdateTurn(){
	}

	public void SetValue(float val){
		m_Bar.sliderValue = val;
	}

	public void UpdateValue(){
		if(m_Agent != null){
			m_Agent.UpdateInfo();
			m_BuffIcon.UpdateInfo();
			m_Bar.sliderValue = m_Agent.Agent.HpPercent;

			if(m_DangerTween != null){
				// The danger tween runs while HP is at or below 30%.
				m_DangerTween.enabled = m_Agent.Agent.HpPercent <= 0.3f;
			}
			m_ShowTime = Time.time;
			SetActive(true);
		}
	}

	//Boss血条
	IEnumerator bossStartCoroutine(){
		float curVal = m_Agent.Agent.HpPercent;
		// The bar rises 0.5 per second, so filling from empty to full takes about two seconds. The
		// target is re-read every frame, so damage taken meanwhile lowers it, and the last line
		// snaps the bar to the exact HP.
		while(m_Bar.sliderValue < curVal){
			m_Bar.sliderValue += 0.5f * Time.deltaTime;
			yield return null;
			curVal = m_Agent.Agent.HpPercent;
		}
		m_Bar.sliderValue = m_Agent.Agent.HpPercent;
	}
}
