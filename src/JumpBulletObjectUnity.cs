/*
 * Renders a bouncing projectile that hops from one agent to the next, following a logic-side skill
 * object, Obj, whose callbacks drive it. Each onAction plays impact effects on the agent just hit
 * and then re-runs initVFX. initVFX either spawns a fresh effect or reuses the last one, starting
 * from the previously hit agent and aiming at the new target. prevTargetID carries the hop origin
 * between calls. onDestroy plays the final impact and removes the object.
 */
using UnityEngine;
using LogicModule;

public class JumpBulletObjectUnity : SkillObjectUnity {
	/// <summary>
	/// prevObj is the effect that non-link bullets reuse. prevTargetID is where the next hop
	/// starts; it stays -1 until the first initVFX seeds it with the owner's id.
	/// </summary>
	private Transform prevObj;
	private int prevTargetID = -1;

	void OnDestroy()
	{
		// Unhooks the callbacks so the logic object stops calling into this destroyed component.
		if (Obj != null) {
			Obj.onAction = null;
			Obj.onDestroy = null;
		}
	}

	void Update()
	{
		if (Obj != null && vfx.bullet.position != VFXManager.VFXPosition.PO_Link)
		{
			Vector3 pos = MainGameUnity.instance.clientPosition(Obj.position);
			// Horizontal position follows the logic object. Height moves at twice yspeed per
			// second and is clamped at yMax in the direction of travel.
			pos.y = transform.position.y + yspeed * Time.deltaTime * 2f;
			if ((yspeed >= 0 && pos.y > yMax) || (yspeed < 0 && pos.y < yMax))
			{
				pos.y = yMax;
			}
			transform.position = pos;
		}
	}

	protected override void initVFX()
	{
		if (vfx.bullet != null)
		{
			if(prevTargetID == -1)
			{
				prevTargetID = Obj.owner.id;
			}

			Transform obj = null;
			// Link effects are spawned anew at the previous target on every hop. Other bullets
			// spawn once and are then moved back to the previous target's model center and reused.
			if(vfx.bullet.position == VFXManager.VFXPosition.PO_Link || (vfx.bullet.position != VFXManager.VFXPosition.PO_Link && prevObj == null))
			{
				obj = VFXManager.Instance.Play (vfx.bullet, MainGameUnity.instance.agentDict [prevTargetID]);
			}
			else
			{
				obj = prevObj;
				transform.position = MainGameUnity.instance.agentDict[prevTargetID].ModelCenter;
				obj.localPosition = Vector3.zero;
			}

			if(obj != null)
			{
				prevObj = obj;
				obj.parent = transform;
				if (Obj.target != null && MainGameUnity.instance.agentDict.ContainsKey(Obj.target.id) && Obj.type == SkillObject.OBJ_TYPE.JumpBullet) {
					Vector3 targetPos = MainGameUnity.instance.agentDict [Obj.target.id].ModelCenter;
					Vector3 ownerPos = MainGameUnity.instance.agentDict [prevTargetID].ModelCenter;
					if(vfx.bullet.position != VFXManager.VFXPosition.PO_Link)
					{
						this.yspeed = targetPos.y - ownerPos.y;
						this.spTarget = targetPos - ownerPos;
						if(obj.GetComponentInChildren<MeshRenderer>() != null)
						{
							// With a mesh, the curve's anchor sits at the halfway point raised by
							// 1.5 times the height difference; particle-only effects use the plain
							// midpoint.
							this.spAnchor = spTarget * 0.5f + Vector3.up * spTarget.y * 1.5f;
						}
						else
						{
							this.spAnchor = spTarget * 0.5f;
						}
						
						this.posLast = Vector3.zero;
						this.spTimeCurrent = 0;
						// spTime scales with hop distance: a hop of 3 units gives 10.
						this.spTime = spTarget.magnitude / 0.3f;

						obj.transform.LookAt(targetPos);
					}
					else
					{
						this.yspeed = 0;
						ScaleParticleRoot spr = obj.GetComponent<ScaleParticleRoot>();
						if(spr)
						{
							// Link effects stretch along z to 70% of the gap and sit midway
							// between the two agents, with their particles turned by the yaw
							// converted to radians.
							spr.Scale3 = new Vector3(1,1, (targetPos - ownerPos).magnitude * 0.7f);
						}
						ParticleSystem[] ps = obj.GetComponentsInChildren<ParticleSystem>();
						Quaternion quat = Quaternion.identity;
						quat.SetFromToRotation(Vector3.forward, (targetPos - ownerPos).normalized);

						foreach(ParticleSystem p in ps)
						{
							p.startRotation = quat.eulerAngles.y / 180f * Mathf.PI;
						}
						obj.transform.position = ownerPos + (targetPos - ownerPos)/2;
						obj.transform.localRotation = quat * Quaternion.AngleAxis(90, Vector3.right);
					}
				}
			}

			// Records this target as the starting point of the next hop.
			if (Obj.target != null) prevTargetID = Obj.target.id;
		}
	}

	protected override void onAction (int param)
	{
		// Impact comes first, on the agent just reached; initVFX then sets up the following hop
		// from that agent.
		impactVFX( param );
		initVFX();
	}

	protected override void onDestroy (int type)
	{
		// Only type 0 plays a final impact on the target; every type destroys the object.
		if (type == 0 && Obj.target != null) {
			impactVFX(Obj.target.id);
		}

		Destroy(gameObject);
	}

	protected void impactVFX(int targetID)
	{
		if (MainGameUnity.instance.agentDict.ContainsKey(targetID))
		{
			AgentUnity target = MainGameUnity.instance.agentDict[targetID];
			foreach (VFXManager.sVFX v in vfx.impactVFX)
			{
				VFXManager.Instance.Play (v, target);
			}
			if( target.VOSound != null){
				target.VOSound.Play("Impact", target.gameObject);
			}
			if (Obj.owner != null && MainGameUnity.instance.agentDict.ContainsKey (Obj.owner.id)
			    && Obj.skill!=null)
			{
				MainGameUnity.instance.agentDict[Obj.owner.id].PlaySkillSFX("Impact", Obj.skill.skillId);
			}
	
			// The camera shakes only for skills that cost AP.
			if(Obj.skill != null && Obj.skill.needAp > 0){
				MainGameUnity.instance.MainCamera.Shake(0);
			}
		}
	}
}
