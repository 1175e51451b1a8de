/*
 * Mirrors one logic-side Agent in the Unity scene as a model with animation, effects and sound.
 * Set subscribes to the agent's events, places the object, starts model and sound loading and maps
 * every skill id to an effect set. SetModel then parents the loaded model, finds its mount points,
 * sets clip wrap modes and layers, and wraps extra Animation components so they follow each clip
 * change. From then on, logic events and the per-frame Update drive movement, animation, buff and
 * skill effects, and OnDestroy undoes the subscriptions. SetModel reads Agent.size and the group
 * names that Set stores, so Set must run first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LogicModule;

public class AgentUnity : MonoBehaviour {

	/// <summary>
	/// Assigned only in Set and cleared in OnDestroy; Update does nothing while it is null.
	/// </summary>
	public Agent Agent { get; private set; }
	/// <summary>
	/// Stays null when the model has no child named by the model data's public group; most
	/// animation methods then return early and bornCoroutine keeps waiting.
	/// </summary>
	public AnimationGroup AnimGroup { get; private set; }
	public AnimationGroup SubAnimGroup { get; private set; }
	[SerializeField]
	public Transform m_ModelHolder;
	/// <summary>
	/// Overwritten by getModelMountPoints on every model load; null when no candidate name is
	/// found.
	/// </summary>
	public Transform weaponPoint;

	private IngameHealthBar m_HealthBar;
	private Transform m_Model;
	private Transform m_ModelCenter;
	private Transform m_ModelHead;
	private Animation m_Anim;
	/// <summary>
	/// Snapshot of the agent's health, refreshed only by UpdateInfo and read back through ShowHp.
	/// </summary>
	private long m_Hp;
	private long m_HpMax;
	
	private string m_GroupName = "";
	private string m_SubGroupName = "";
	/// <summary>
	/// Makes OnDeath run its cleanup and death coroutine at most once.
	/// </summary>
	private bool m_Dead = false;
	/// <summary>
	/// One wrapper per extra Animation component inside the model; every clip change on the main
	/// model is repeated on each of them.
	/// </summary>
	public List<AccessoryAnimation> AccessoryAnims = new List<AccessoryAnimation>(); 
	/// <summary>
	/// Keyed by the full skill id. GetSkillVFX and onSkillAction index it directly, so an id never
	/// added here throws KeyNotFoundException.
	/// </summary>
	private Dictionary<int, VFXManager.SkillVFX> m_SkillVFXPrefab = new Dictionary<int, VFXManager.SkillVFX>();
	/// <summary>
	/// The live effect instance for each buff type the agent currently has, reconciled by
	/// UpdateVFX.
	/// </summary>
	private Dictionary<LogicModule.GameBuff.BF_TYPE, GameObject> m_BuffVFX = new Dictionary<GameBuff.BF_TYPE, GameObject>();

	public AgentAnimation agentAnimation;
	public SoundSet VOSound;
	/// <summary>
	/// Keyed by skill id divided by 1000, the same key PlaySkillSFX uses.
	/// </summary>
	public Dictionary<int, SoundSet> SkillSound = new Dictionary<int, SoundSet>();
	public Transform bulletObject;
	/// <summary>
	/// Attack effects spawned by onSkillAction, kept so that damage or death can destroy them
	/// early.
	/// </summary>
	private List<Transform> m_SkillVFXList = new List<Transform>();
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Reverses every subscription made in Set and drops this id from the shared dictionary, so
	/// other agents' skill handlers skip it afterwards.
	/// </summary>
	void OnDestroy() {

		if (Agent != null) {

			if(MainGameUnity.instance!=null)
				MainGameUnity.instance.agentDict.Remove(Agent.id);

			Agent.onHpChange -= onHealthChange;
			Agent.onStateChange -= onStateChange;
			Agent.onPositionChange -= onPositionChange;
			Agent.onAction  -= onAction;
			Agent.baseSkill.onAction -= onSkillAction;
			foreach (var skill in Agent.skill)
			{
				skill.onAction -= onSkillAction;
			}
			foreach (var skill in Agent.passiveSkill)
			{
				skill.onAction -= onSkillAction;
			}
		}
		Agent = null;
	}

	public IngameHealthBar HealthBar{ get { return m_HealthBar; } }
	public float ModelHeight{ get; set; }

	/// <summary>
	/// Without a center bone, this falls back to half the model height above the origin; a
	/// ModelHeight of 2 gives a point 1 unit up.
	/// </summary>
	public Vector3 ModelCenter {
		get{
			if (m_ModelCenter == null) 
			{
				return transform.position + Vector3.up * ModelHeight / 2;
			}
			return m_ModelCenter.position; 
		}
	}

	public void UpdateInfo(){
		m_Hp = Agent.health;
		m_HpMax = Agent.maxHealth;
	}

	public long ShowHp { get { return m_Hp; } }

	public bool IsBoss{ get{ return Agent.type == AgentType.Boss; } }

	public bool IsFake{ get{ return Agent.type == AgentType.BossWeakness; } }

	public Transform CenterPoint{ get { return (m_ModelCenter == null) ? m_ModelHolder : m_ModelCenter; } }
	public Transform HeadPoint{ get { return (m_ModelHead == null) ? m_ModelHolder : m_ModelHead; } }

	/// <summary>
	/// Binds this view to a logic agent. Skill effects are matched on skillId / 1000, so a skill
	/// 12003 uses the entry whose skillID is 12.
	/// </summary>
	public void Set(Agent _ag){
		Agent = _ag;
		Agent.onHpChange += onHealthChange;
		Agent.onStateChange += onStateChange;
		Agent.onPositionChange += onPositionChange;
		Agent.onAction += onAction;
		Agent.baseSkill.onAction += onSkillAction;
		foreach (var skill in _ag.skill)
		{
			skill.onAction += onSkillAction;
		}

		foreach (var skill in Agent.passiveSkill)
		{
			skill.onAction += onSkillAction;
		}

		transform.position = MainGameUnity.instance.clientPosition(Agent.position);
		// Card id leads to a model id, which leads to the model data holding the load id and the
		// two animation group names.
		ModelData md = DataManager.Instance.ModelData[DataManager.Instance.CardData[Agent.cardId].ModelID];

		ResourceManager.LoadModel(md.Id, this);
		m_GroupName = md.PublicGroup;
		m_SubGroupName = md.PersonalGroup;

		ResourceManager.LoadSFX(this, ResourceManager.ResType.eSFX);
		foreach (var skill in _ag.skill)
		{
			ResourceManager.LoadSFXSkill(skill.skillId/1000, this);
			foreach (VFXManager.SkillVFX vfx in VFXManager.Instance.skillVFX)
			{
				if(vfx.skillID == skill.skillId/1000)
				{
					// Dictionary.Add throws if two skills of the agent share the same id.
					m_SkillVFXPrefab.Add(skill.skillId, vfx);
					break;
				}

			}
			if(!m_SkillVFXPrefab.ContainsKey(skill.skillId))
			{
				// Active skills with no matching effect fall back to the first entry of the skill
				// effect list.
				m_SkillVFXPrefab.Add(skill.skillId, VFXManager.Instance.skillVFX[0]);
			}
		}
		// Passive skills get no fallback, so one with no matching entry has no key here.
		foreach (var skill in _ag.passiveSkill)
		{
			ResourceManager.LoadSFXSkill(skill.skillId/1000, this);
			foreach (VFXManager.SkillVFX vfx in VFXManager.Instance.skillVFX)
			{
				if(vfx.skillID == skill.skillId/1000)
				{
					m_SkillVFXPrefab.Add(skill.skillId, vfx);
					break;
				}
				
			}
		}
		foreach (VFXManager.SkillVFX vfx in VFXManager.Instance.bulletVFX)
		{
			if(vfx.skillID == _ag.cardId/1000)
			{
				m_SkillVFXPrefab.Add(_ag.baseSkill.skillId, vfx);
				// Returning ends Set, which is safe only because the base skill mapping is its
				// last step.
				return;
			}

		}
		// The fallback indexes bulletVFX by the full base skill id rather than by a divided id.
		m_SkillVFXPrefab.Add(_ag.baseSkill.skillId, VFXManager.Instance.bulletVFX[_ag.baseSkill.skillId]);
		
	}

	public void SetModel(Transform _model){
		m_Model = _model;
		getModelMountPoints(_model);
		if (m_ModelCenter == null) {
			LogManager.Log_Error ("Model center not found: " + _model.name);
		}
		if (m_ModelHead == null) {
			LogManager.Log_Error ("Model head not found: " + _model.name);
		}
		
		// The model sits at the holder's origin with no rotation, scaled uniformly by the agent's
		// size.
		_model.parent = m_ModelHolder;
		_model.localPosition = Vector3.zero;
		_model.localScale = Vector3.one * Agent.size;
		_model.localRotation = Quaternion.identity;

		SkinnedMeshRenderer mr = _model.GetComponentInChildren<SkinnedMeshRenderer>();
		// Measures the top of the mesh bounds above this object's origin: bounds from y 0.2 to 2.2
		// with the origin at 0 give 2 + (1.2 - 0 - 1) = 2.2. Heights are capped at 3, and a model
		// without a SkinnedMeshRenderer throws here.
		ModelHeight = mr.bounds.size.y + (mr.bounds.center.y - transform.position.y - mr.bounds.extents.y);
		if (ModelHeight > 3) {
			ModelHeight = 3;
		}

		// Makes sure m_Anim is never null once a model has been set.
		if (_model.animation == null) {
			_model.gameObject.AddComponent<Animation>();
		}
		m_Anim = _model.animation;

		VFXManager.Instance.Play (VFXManager.Instance.commonVFX[2], this);

		// Without the group child, SetModel stops here: no AnimGroup, no AgentAnimation, no
		// accessory wrappers, and the current state is not applied.
		if (m_Model.FindChild (m_GroupName) == null) {
			return;
		}
		AnimGroup = m_Model.FindChild (m_GroupName).GetComponent<AnimationGroup> ();
		AnimationState ast;
		// Looping base motions go on layer -1 and one-shot actions on layer 1, where the legacy
		// Animation component gives them priority. Each block is skipped when the clip is absent.
		ast = m_Anim [AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Idle1)];
		if (ast) {
			ast.wrapMode = WrapMode.Loop;
			ast.layer = -1;
		}
		ast = m_Anim [AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Death1)];
		if (ast) {
			ast.wrapMode = WrapMode.ClampForever;
			ast.layer = 1;
		}
		ast = m_Anim [AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Damage1)];
		if (ast) {
			ast.wrapMode = WrapMode.Once;
			ast.layer = 1;
		}
		ast = m_Anim [AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Out)];
		if (ast) {
			ast.wrapMode = WrapMode.Default;
			ast.layer = 0;
		}

		ast = m_Anim [AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Attack1)];
		if (ast) {
			ast.wrapMode = WrapMode.Once;
			ast.layer = 1;
		}
		ast = m_Anim [AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Attack_Summon)];
		if (ast) {
			ast.wrapMode = WrapMode.Once;
			ast.layer = 1;
		}
		ast = m_Anim [AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Dash)];
		if (ast) {
			ast.wrapMode = WrapMode.Loop;
			ast.layer = 1;
		}
		ast = m_Anim [AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Move1)];
		if (ast) {
			ast.wrapMode = WrapMode.Loop;
			ast.layer = -1;
		}
		ast = m_Anim [AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Walk)];
		if (ast) {
			ast.wrapMode = WrapMode.Loop;
			ast.layer = -1;
		}
		m_Anim.cullingType = AnimationCullingType.AlwaysAnimate;

		Transform sub = m_Model.FindChild (m_SubGroupName);
		if (sub != null) {
			SubAnimGroup = sub.GetComponent<AnimationGroup> ();
		}
		// These repeat settings on the main group; for Dash the later Once replaces the Loop set
		// above.
		ast = m_Anim [AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Attack1)];
		if (ast) {
			ast.wrapMode = WrapMode.Once;
			ast.layer = 1;
		}
		ast = m_Anim [AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Damage1)];
		if (ast) {
			ast.wrapMode = WrapMode.Once;
			ast.layer = 1;
		}
		ast = m_Anim [AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Dash)];
		if (ast) {
			ast.wrapMode = WrapMode.Once;
			ast.layer = 1;
		}
		agentAnimation = _model.gameObject.AddComponent<AgentAnimation>();

		// The model root and any object whose name starts with "FX_" are skipped, so only
		// accessory animations get wrappers.
		Animation[] accAnimations = _model.GetComponentsInChildren<Animation>();
		foreach (Animation anim in accAnimations)
		{
			if(anim.gameObject == _model.gameObject ||anim.gameObject.name.StartsWith("FX_"))
				continue;
			AccessoryAnimation accAnimation = anim.gameObject.AddComponent<AccessoryAnimation>();
			accAnimation.m_Anim = anim;
			AccessoryAnims.Add(accAnimation);
		}
		// Brings the new model into the pose for the agent's current state.
		onStateChange (Agent.state);
	}

	public void SetHealthBar(IngameHealthBar bar) {
		m_HealthBar = bar;
	}

	public VFXManager.SkillVFX GetSkillVFX(int id)
	{
		return m_SkillVFXPrefab[id];
	}

	/// <summary>
	/// Does nothing when no sound set exists for id / 1000.
	/// </summary>
	public void PlaySkillSFX(string type, int id)
	{
		if(SkillSound.ContainsKey(id/1000))
			SkillSound[id/1000].Play(type, this.gameObject);
	}

	/// <summary>
	/// Tries each candidate bone path in order and keeps the first hit. All three outputs are
	/// overwritten, and end up null when no path matches.
	/// </summary>
	private void getModelMountPoints(Transform tModel) {
		string[] modelHolderNames = new string[]{ 
			"ROOT/Bone001/Bone002", 
			"Root/Bone_Head", 
			"Root/Bip001/Bip001 Pelvis",
			"Root/Bip001/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck",
			"Root/CATRigHub001",
			"Root/CATRigHub003/CATRigSpineCATRigSpine1/CATRigSpine2/CATRigSpine3/CATRigSpine4/CATRigSpine5",
			"Root/Dummy001/Bone_Head_01",
			"Root/wHub"
		};
		string[] modelHeadNames = new string[]{ 			
			"ROOT/Bone001/Bone002/Bone003/Bone004/Bone012", 
			"Root/Bone_Head/Bone_HeadLight1/Bone_HeadLight2", 
			"Root/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Head", 
			"Root/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 Head", 
			"Root/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 Neck1/Bip001 Head",
			"Root/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Head",
			"Root/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head",
			"Root/Bip001/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head",
			"Root/CATRigHub001/CATRigHub001Bone001",
			"Root/CATRigHub003/CATRigSpineCATRigSpine1/CATRigSpine2/CATRigSpine3/CATRigSpine4/CATRigSpine5/CATRigHub004/CATRigHub004Bone001",
			"Root/Dummy001/Bone_Head_01",
			"Root/wHub"
		};
		
		string[] weaponPointNames = new string[]{ 			
			"Point_Weapon",
			"Bip001 Prop1"
		};
		
		foreach (string name in modelHolderNames) {
			m_ModelCenter = FindTransform.FindInChild(tModel, name);
			if (m_ModelCenter != null)
			{
				break;
			}
		}

		foreach (string name in modelHeadNames) {
			m_ModelHead = FindTransform.FindInChild(tModel, name);
			if (m_ModelHead != null)
			{
				break;
			}
		}
		
		foreach (string name in weaponPointNames) {
			weaponPoint = FindTransform.FindInChild(tModel, name);
			if (weaponPoint != null)
			{
				break;
			}
		}
	}

	/// <summary>
	/// The delta is ignored. The bar must be set through SetHealthBar before health changes and is
	/// nulled after death, so a later change would throw.
	/// </summary>
	void onHealthChange(long delta) {
		m_HealthBar.UpdateValue();
	}

	/// <summary>
	/// Maps logic states to visuals. Casting and Action only return to idle here; attack and skill
	/// clips come from onAction.
	/// </summary>
	void onStateChange(AgentState _state) {
		switch (_state) {
		case AgentState.Born:
			break;
		case AgentState.Idle:
			OnMove(false);
			break;
		case AgentState.Casting:
		case AgentState.Action:
			OnMove(false);
			break;
		case AgentState.Dizzy:
			OnDamage();
			break;
		case AgentState.Dead:
			OnDeath();
			break;
		case AgentState.AfterDead:
			// The fade lasts 1.2 s, which ends before the object is destroyed 1.5 s later.
			Destroy(gameObject, 1.5f);
			RendererFadeOut fadeout = gameObject.AddComponent<RendererFadeOut>();
			fadeout.timeToFadeOut = 1.2f;
			break;
		case AgentState.Move:
			OnMove(true);
			break;
		}
	}

	/// <summary>
	/// Type 1 teleports the object; type 0 only turns totems toward the point.
	/// </summary>
	void onPositionChange(b2Vec2 _pos, int _type) {
		Vector3 pos = MainGameUnity.instance.clientPosition(_pos);
		if (_type == 1) { 
			transform.position = pos;
		} else if (_type == 0 && Agent.type == AgentType.Totem) {
			transform.LookAt (pos);
		}
	}

	/// <summary>
	/// Values 0 and 1 mean a basic attack; any larger value is a skill id passed to DoSkill.
	/// </summary>
	void onAction(int _type) {
		if (_type <= 1) {
			// Attack
			DoAttack();
		} else {
			// Skill
			DoSkill(_type);
		}
	}

	/// <summary>
	/// frameIdx picks the impact and attack effect for this step; indices past either array are
	/// skipped. Targets without a view are skipped, and only the first one found can turn a totem.
	/// </summary>
	void onSkillAction(Agent[] target, int skillID, int frameIdx)
	{
		bool lookAt = true;
		VFXManager.SkillVFX vfx = this.m_SkillVFXPrefab[skillID];
		
		if(target!=null)
		{
			foreach (Agent agent in target)
			{
				if(!MainGameUnity.instance.agentDict.ContainsKey(agent.id))
					continue;
				AgentUnity opp = MainGameUnity.instance.agentDict[agent.id];
				
				if (frameIdx < vfx.impactVFX.Length) {
					VFXManager.Instance.Play(vfx.impactVFX[frameIdx], opp);
				}
				if (lookAt) {
					if (Agent.type == AgentType.Totem)
					{
						transform.LookAt (opp.transform);
					}
					lookAt = false;
				}
			}
		}


		if (frameIdx < vfx.attackVFX.Length) {
			// Kept so OnDamage or OnDeath can destroy the effect before it ends by itself.
			m_SkillVFXList.Add(VFXManager.Instance.Play (vfx.attackVFX [frameIdx], this));
		}
	}

	/// <summary>
	/// Builds a fresh map each call. Buffs with an effect keep it, new buffs spawn from the first
	/// buffVFX entry listing their type, and whatever is left in the old map belonged to ended
	/// buffs and is destroyed. Old {A, B} with buffs {B, C} keeps B, spawns C and destroys A.
	/// </summary>
	public void UpdateVFX()
	{

		Dictionary<GameBuff.BF_TYPE, GameObject> tempVFX = new Dictionary<GameBuff.BF_TYPE, GameObject>();

		foreach (KeyValuePair<GameBuff.BF_TYPE, LogicModule.GameBuff> pair in Agent.buff)
		{
			if(m_BuffVFX.ContainsKey(pair.Key))
			{
				tempVFX.Add(pair.Key, m_BuffVFX[pair.Key]);
				m_BuffVFX.Remove(pair.Key);
			}
			else
			{
				foreach (VFXManager.BuffVFX vfx in VFXManager.Instance.buffVFX) {
					bool found = false;
					foreach(GameBuff.BF_TYPE type in vfx.buffType)
					{
						if(type == pair.Key)
						{
							tempVFX.Add(pair.Key, VFXManager.Instance.Play(vfx.VFX, this).gameObject);
							found = true;
							break;
						}
					}
					if(found)
						break;
				}
			}

		}
		foreach (KeyValuePair<GameBuff.BF_TYPE, GameObject> vfx in m_BuffVFX) {
			Destroy(vfx.Value);
		}
		m_BuffVFX.Clear();
		m_BuffVFX = tempVFX;
	}
	
	/// <summary>
	/// Stops emission on both particle APIs, then waits one second before destroying, so live
	/// particles can finish.
	/// </summary>
	void FadeVFX(GameObject vfx)
	{

		ParticleEmitter[] emitters = vfx.GetComponentsInChildren<ParticleEmitter>();

		ParticleSystem[] particles = vfx.GetComponentsInChildren<ParticleSystem>();
		if (emitters != null) {
			foreach (ParticleEmitter p in emitters) {
				p.emit = false;
			}
		}
		if (particles != null) {
			foreach (ParticleSystem p in particles) {
				p.enableEmission = false;
			}
		}
		Destroy(vfx, 1.0f);
	}



	// Update is called once per frame
	void Update () {
		// Outside wave setup, the object snaps to the logic position every frame and buff effects
		// are reconciled.
		if (Agent != null) {
			if(!MainGameUnity.instance.WaveIniting)
			{
				Vector3 pos = MainGameUnity.instance.clientPosition(Agent.position);
				transform.position = pos;
				UpdateVFX();
			}
			else if(Agent.IsAlive && Agent.teamId == 0 )
			{
				// During wave setup, living team-0 agents walk forward at 5 units per second while
				// they are behind the logic position on z.
				if(transform.position.z <= MainGameUnity.instance.clientPosition(Agent.position).z)
				{
					transform.localRotation = Quaternion.identity;
					OnMove(true);
					transform.Translate(0, 0,5* Time.deltaTime);
				}
			}
		}
	}

	/// <summary>
	/// Switches between walk and idle loops on the model and every accessory; does nothing without
	/// an animation group.
	/// </summary>
	protected void OnMove(bool move) {
		if (AnimGroup == null) {
			return;
		}
		string clipName;
		if (move) {
			clipName = AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Walk);
			m_Anim.Play(clipName);
			foreach (AccessoryAnimation accAnim in AccessoryAnims)
			{
				accAnim.Play(AnimationGroup.ClipType.Clip_Walk);
			}
		} else {
			m_Anim.Play (AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Idle1));
			foreach (AccessoryAnimation accAnim in AccessoryAnims)
			{
				accAnim.Play(AnimationGroup.ClipType.Clip_Idle1);
			}
		}
	}

	/// <summary>
	/// The coroutine waits for SetModel, so it can be started before the model has loaded.
	/// </summary>
	public void OnBorn(bool _born) {
		StartCoroutine (bornCoroutine (_born));
	}

	/// <summary>
	/// Clears buff and attack effects right away, then plays the death sequence once.
	/// </summary>
	public void OnDeath() {
		if (m_Dead){
			return;
		}
		m_Dead = true;
		foreach (KeyValuePair<GameBuff.BF_TYPE, GameObject> vfx in m_BuffVFX) {
			Destroy(vfx.Value);
		}
		m_BuffVFX.Clear();

		foreach (Transform skillVFX in m_SkillVFXList) {
			if(skillVFX!=null)
				Destroy(skillVFX.gameObject);
		}
		m_SkillVFXList.Clear();

		StartCoroutine (deathCoroutine ());
	}

	/// <summary>
	/// Bosses' weakness agents ignore damage visuals; others lose their running attack effects
	/// first.
	/// </summary>
	public void OnDamage() {
		if (IsFake) {
			return;
		}
		foreach (Transform skillVFX in m_SkillVFXList) {
			if(skillVFX!=null)
				Destroy(skillVFX.gameObject);
		}
		m_SkillVFXList.Clear();

		if (AnimGroup != null) {
			StartCoroutine (damageCoroutine ());
		}
	}

	/// <summary>
	/// Uses m_Anim and AnimGroup without checks, so a model with an animation group must already be
	/// set.
	/// </summary>
	public void Reset() {
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
		m_Anim.Play (AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Idle1));
		foreach (AccessoryAnimation accAnim in AccessoryAnims)
		{
			accAnim.Play(AnimationGroup.ClipType.Clip_Idle1);
		}
	}

	public void DoAttack() {
		// Only totems turn toward the target, and only when that target still has a view.
		if (Agent.target != null && MainGameUnity.instance.agentDict.ContainsKey(Agent.target.id)) {
			if (Agent.type == AgentType.Totem) {
				transform.LookAt (MainGameUnity.instance.agentDict [Agent.target.id].transform);
			}
		}
		if (AnimGroup == null) {
			return;
		}
		string clipName = AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Attack1);
		m_Anim.Play(clipName);
		if(VOSound!=null)
			VOSound.Play("Attack", this.gameObject);

		foreach (AccessoryAnimation accAnim in AccessoryAnims)
		{
			accAnim.Play(AnimationGroup.ClipType.Clip_Attack1);
		}
	}

	/// <summary>
	/// Bosses' weakness agents never dash.
	/// </summary>
	public void RushTo(Transform _target) {
		if (IsFake) {
			return;
		}
		StartCoroutine (rushCoroutine (_target));
	}

	IEnumerator damageCoroutine() {
		string clipName = AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Damage1);
		m_Anim.Play(clipName);
		foreach (AccessoryAnimation accAnim in AccessoryAnims)
		{
			accAnim.Play(AnimationGroup.ClipType.Clip_Damage1);
		}
		if(VOSound!=null)
			VOSound.Play("Impact", this.gameObject);

		yield return new WaitForSeconds(m_Anim.GetClip(clipName).length);
		m_Anim.Play(AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Idle1));
		foreach (AccessoryAnimation accAnim in AccessoryAnims)
		{
			accAnim.Play(AnimationGroup.ClipType.Clip_Idle1);
		}
	}
	
	IEnumerator rushCoroutine(Transform _target) {

		string clipName = AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Dash);
		m_Anim.Play(clipName);
		foreach (AccessoryAnimation accAnim in AccessoryAnims)
		{
			accAnim.Play(AnimationGroup.ClipType.Clip_Dash);
		}

		if(VOSound!=null)
			VOSound.Play("Move", this.gameObject);

		if (Agent.type == AgentType.Totem) {
			transform.LookAt(_target);
		}
		// The destination is 6 units along the target's forward axis. The lerp factor equals
		// elapsed seconds, reaching the destination after one second.
		Vector3 targetPos = _target.TransformPoint (Vector3.forward * 6);
		float startTime = Time.time;
		Vector3 startpos = transform.position;
		while (Time.time < (startTime + 1)) {
			transform.position = Vector3.Lerp(startpos, targetPos, Time.time - startTime);
			yield return null;
		}
	}

	public void GoBack() {
	}

	/// <summary>
	/// Returns the clip length so callers can time the skill, or 0 without an animation group; the
	/// sound plays either way.
	/// </summary>
	public float DoSkill(int type) {
		PlaySkillSFX("Attack", type);
		if (AnimGroup == null) {
			return 0;
		}

		// The thousands digit picks the clip: 12003 gives 12 % 10 = 2, the sub group's damage
		// slot. A digit of 1 also shows the skill highlight.
		int sType = (type / 1000) % 10;
		if (sType == 1)
		{
			MainGameUnity.instance.showSkillHighlight(this, type);
		}
		string clipName = "";
		if (SubAnimGroup != null) {
			switch (sType) {
			case 1:
				clipName = SubAnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Attack1);
				break;
			case 2:
				clipName = SubAnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Damage1);
				break;
			case 3:
			default:
				clipName = SubAnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Dash);
				break;
			}
		}
		// Without a sub group no case runs, and the main group's summon clip is used.
		if (clipName == "") {
			clipName = AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Attack_Summon);
		}
		// Stopping first makes the clip start over even if it was already playing.
		m_Anim.Stop ();
		m_Anim.Play (clipName);
		return m_Anim.GetClip (clipName).length;
	}

	public void DoWin() {
		if (AnimGroup == null) {
			return;
		}
		// Turns the model 180 degrees about the vertical axis before cheering.
		transform.rotation = Quaternion.Euler (0, 180, 0);
		string clipName = AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Cheer);
		m_Anim.Play (clipName);
		foreach (AccessoryAnimation accAnim in AccessoryAnims)
		{
			accAnim.Play(AnimationGroup.ClipType.Clip_Cheer);
		}
	}

	IEnumerator bornCoroutine(bool _born) {
		// Waits frame by frame until SetModel has given both the Animation and the animation
		// group.
		while (m_Anim == null || AnimGroup == null) {
			yield return null;
		}
		if (AnimGroup != null) {
			m_Anim.Play (AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Idle1));
			foreach (AccessoryAnimation accAnim in AccessoryAnims)
			{
				accAnim.Play(AnimationGroup.ClipType.Clip_Idle1);
			}
			if (_born) {
				string clipName = AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Out);
				m_Anim.Play (clipName);
				foreach (AccessoryAnimation accAnim in AccessoryAnims)
				{
					accAnim.Play(AnimationGroup.ClipType.Clip_Out);
				}
				if(VOSound!=null)
					VOSound.Play("Intro", this.gameObject);

				yield return new WaitForSeconds (m_Anim [clipName].length);
				clipName = AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Attack_Summon);
				m_Anim.Play (clipName);
				foreach (AccessoryAnimation accAnim in AccessoryAnims)
				{
					accAnim.Play(AnimationGroup.ClipType.Clip_Attack_Summon);
				}
				yield return new WaitForSeconds (m_Anim [clipName].length);
				// Reapplies the current state, since it may have changed during the intro clips.
				onStateChange(Agent.state);
			}
			UpdateVFX();
		}
	}

	/// <summary>
	/// Plays the death clip and sound, then a death effect chosen by the card's model id, with a
	/// common effect as the fallback.
	/// </summary>
	IEnumerator deathCoroutine() {

		string clipName = null;
		if (AnimGroup != null) {
			clipName = AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Death1);
			m_Anim.Play (clipName);
		}
		if(VOSound!=null)
			VOSound.Play("Death", gameObject);

		foreach (AccessoryAnimation accAnim in AccessoryAnims)
		{
			accAnim.Play(AnimationGroup.ClipType.Clip_Death1);
		}

		bool find = false;
		for (int i = 0; i < VFXManager.Instance.deathVFX.Length; i++) {
			for (int j = 0; j<VFXManager.Instance.deathVFX[i].ModelID.Length; j++)
			{
				if(VFXManager.Instance.deathVFX[i].ModelID[j] ==
				   DataManager.Instance.CardData[Agent.cardId].ModelID)
				{
					Transform death = VFXManager.Instance.Play (VFXManager.Instance.deathVFX [i].VFX, this);
					// Detached so the effect outlives this object when AfterDead destroys it.
					death.parent = null;
					find = true;
					break;
				}
			}
			if(find)
				break;
		}
		if(!find)
		{
			Transform death = VFXManager.Instance.Play(VFXManager.Instance.commonVFX[1], this);
			death.parent = null;
		}
		if (clipName != null) {
			// The health bar is emptied only after the death clip ends, or at once when there is
			// no clip.
			yield return new WaitForSeconds (m_Anim.GetClip (clipName).length);
		}
		if(m_HealthBar!=null)
		{
			m_HealthBar.MakeEmpty();
			m_HealthBar = null;
		}
	} 

	/// <summary>
	/// Runs toward the shared attack position over 0.5 s using a normalized lerp factor, then plays
	/// the attack clip and sound.
	/// </summary>
	IEnumerator attackCoroutine() {
		string clipName = AnimGroup.GetClipName (AnimationGroup.ClipType.Clip_Move1);
		m_Anim.Play (clipName);
		foreach (AccessoryAnimation accAnim in AccessoryAnims)
		{
			accAnim.Play(AnimationGroup.ClipType.Clip_Move1);
		}
		Vector3 targetPos = MainGameUnity.instance.attackPosition.position;
		if (Agent.type == AgentType.Totem) {
			transform.LookAt(targetPos);
		}
		float startTime = Time.time;
		Vector3 startpos = transform.position;
		while (Time.time < (startTime + 0.5f)) {
			transform.position = Vector3.Lerp(startpos, targetPos, (Time.time - startTime) / 0.5f);
			yield return null;
		}
		transform.localRotation = Quaternion.identity;
		clipName = AnimGroup.GetClipName(AnimationGroup.ClipType.Clip_Attack1);
		m_Anim.Play (clipName);
		if(VOSound!=null)
			VOSound.Play("Attack", this.gameObject);

		foreach (AccessoryAnimation accAnim in AccessoryAnims)
		{
			accAnim.Play(AnimationGroup.ClipType.Clip_Attack1);
		}
	}

	/// <summary>
	/// Only objects carrying a Renderer change layer; other children keep theirs.
	/// </summary>
	public void SetLayer(int layer) {
		Renderer[] renderers = GetComponentsInChildren<Renderer> ();
		foreach (Renderer r in renderers) {
			r.gameObject.layer = layer;
		}
	}
}
