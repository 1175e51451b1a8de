using UnityEngine;

/// <summary>
/// The view of a flying skill projectile (SkillObject): it follows the logic position from the
/// owner to its target, shows the bullet effect, and plays the impact effects when it hits.
/// JumpBulletObjectUnity is the kind that jumps from target to target.
/// </summary>
public class SkillObjectUnity : MonoBehaviour
{
    public SkillObject Obj { get; private set; }

    /// <summary>
    /// The effects of the projectile: the bullet, and those at its start and where it hits.
    /// </summary>
    protected VFXManager.BulletVFX vfx;

    /// <summary>
    /// The view climbs (or sinks) by yspeed a second towards the height yMax of the target's
    /// centre.
    /// </summary>
    protected float yspeed;
    protected float yMax;

    /// <summary>
    /// The arc the bullet flies on, relative to its straight way: a curve from the start through
    /// spAnchor to spTarget, run in spTime frames (spTimeCurrent counts them); posLast is the last
    /// point, to turn the bullet along the curve. A subclass sets them in initVFX; spTime 0 means
    /// a straight flight.
    /// </summary>
    protected Vector3 spTarget;
    protected Vector3 spAnchor;
    protected Vector3 posLast;
    protected int spTimeCurrent;
    protected float spTime;

    public void Set(SkillObject pObj, VFXManager.BulletVFX pVfx)
    {
        Obj = pObj;
        vfx = pVfx;

        AgentUnity owner = GetAgent(Obj.owner != null ? Obj.owner.id : -1);
        AgentUnity target = GetAgent(Obj.target != null ? Obj.target.id : -1);
        transform.position = owner != null ? owner.ModelCenter : MainGameUnity.instance.clientPosition(Obj.position);
        yMax = target != null ? target.ModelCenter.y : transform.position.y;

        Obj.onAction += onAction;
        Obj.onDestroy += onDestroy;
        initVFX();
    }

    protected AgentUnity GetAgent(int pID)
    {
        AgentUnity agent;
        return MainGameUnity.instance.agentDict.TryGetValue(pID, out agent) ? agent : null;
    }

    /// <summary>
    /// Plays the start effects on the owner and puts the bullet effect on this object.
    /// </summary>
    protected virtual void initVFX()
    {
        AgentUnity owner = GetAgent(Obj.owner.id);
        if (owner == null)
        {
            return;
        }
        foreach (VFXManager.sVFX v in vfx.attackVFX)
        {
            VFXManager.Instance.Play(v, owner);
        }
        if (vfx.bullet != null)
        {
            Transform bullet = VFXManager.Instance.Play(vfx.bullet, owner);
            bullet.parent = transform;
            bullet.localPosition = Vector3.zero;
        }
        yspeed = yMax - transform.position.y;
    }

    void Update()
    {
        if (Obj == null)
        {
            return;
        }
        Vector3 pos = MainGameUnity.instance.clientPosition(Obj.position);
        pos.y = transform.position.y + yspeed * Time.deltaTime * 2f;
        if ((yspeed >= 0 && pos.y > yMax) || (yspeed < 0 && pos.y < yMax))
        {
            pos.y = yMax;
        }
        transform.position = pos;
    }

    void LateUpdate()
    {
        if (spTime <= 0f || transform.childCount == 0)
        {
            return;
        }
        Transform bullet = transform.GetChild(0);
        spTimeCurrent++;
        float t = Mathf.Clamp01(spTimeCurrent / spTime);
        Vector3 point = 2f * (1f - t) * t * spAnchor + t * t * spTarget;
        // The straight part of the way is the parent's own movement; the child adds the rest.
        Vector3 offset = point - t * spTarget;
        bullet.localPosition = offset;
        if (point != posLast)
        {
            bullet.LookAt(bullet.position + (point - posLast));
        }
        posLast = point;
        if (t >= 1f)
        {
            spTime = 0f;
        }
    }

    /// <summary>
    /// The projectile passed target pParam on to the next one.
    /// </summary>
    protected virtual void onAction(int pParam)
    {
        impact(pParam);
    }

    /// <summary>
    /// Type 0: the projectile reached its last target.
    /// </summary>
    protected virtual void onDestroy(int pType)
    {
        if (pType == 0 && Obj.target != null)
        {
            impact(Obj.target.id);
        }
        Obj.onAction -= onAction;
        Obj.onDestroy -= onDestroy;
        Destroy(gameObject);
    }

    void impact(int pTargetID)
    {
        AgentUnity target = GetAgent(pTargetID);
        if (target == null)
        {
            return;
        }
        foreach (VFXManager.sVFX v in vfx.impactVFX)
        {
            VFXManager.Instance.Play(v, target);
        }
        if (target.VOSound != null)
        {
            target.VOSound.Play("Impact", target.gameObject);
        }
    }
}
