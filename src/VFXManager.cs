using System;
using UnityEngine;

/// <summary>
/// The battle's effect prefabs and where on an agent each one plays. The tables are the scene's
/// effect data; where that data is missing, the slots the battle code always reads (commonVFX 0 to
/// 2, the special attacks in specialAttackVFX 1 and 2, the melee and ranged base attacks in bulletVFX
/// 0 and 1, the fallback skillVFX 0) hold blank
/// entries, and an entry with no prefab plays as an empty object.
/// </summary>
public class VFXManager : MonoBehaviour
{
    /// <summary>Where an effect is placed on its agent. PO_Link effects stretch from the agent to its target.</summary>
    public enum VFXPosition
    {
        PO_Foot,
        PO_Center,
        PO_Head,
        PO_Weapon,
        PO_Link,
    }

    [Serializable]
    public class sVFX
    {
        public Transform vfxPrefab;
        public VFXPosition position;
    }

    /// <summary>A flying attack: the projectile, and the effects at its start and where it hits.</summary>
    [Serializable]
    public class BulletVFX
    {
        public sVFX bullet = new sVFX();
        public sVFX[] attackVFX = new sVFX[0];
        public sVFX[] impactVFX = new sVFX[0];
    }

    /// <summary>The effects of a skill group (skill id / 1000), one per hit frame.</summary>
    [Serializable]
    public class SkillVFX
    {
        public int skillID;
        public sVFX[] attackVFX = new sVFX[0];
        public sVFX[] impactVFX = new sVFX[0];
        public BulletVFX bulletVFX = new BulletVFX();
    }

    /// <summary>The effect shown while an agent has any of these buffs.</summary>
    [Serializable]
    public class BuffVFX
    {
        public LogicModule.GameBuff.BF_TYPE[] buffType = new LogicModule.GameBuff.BF_TYPE[0];
        public sVFX VFX = new sVFX();
    }

    /// <summary>The death effect of these models.</summary>
    [Serializable]
    public class DeathVFX
    {
        public int[] ModelID = new int[0];
        public sVFX VFX = new sVFX();
    }

    public static VFXManager Instance = null;

    /// <summary>0 skill flash, 1 death, 2 appearing.</summary>
    public sVFX[] commonVFX = { new sVFX(), new sVFX(), new sVFX() };

    /// <summary>By special attack (gesture) type: the attack type + 1.</summary>
    public sVFX[] specialAttackVFX = { new sVFX(), new sVFX(), new sVFX() };

    public SkillVFX[] skillVFX = { new SkillVFX() };

    /// <summary>Base attacks: 0 melee, 1 ranged, then entries by card group (card id / 1000).</summary>
    public SkillVFX[] bulletVFX = { new SkillVFX(), new SkillVFX() };

    public BuffVFX[] buffVFX = new BuffVFX[0];

    public DeathVFX[] deathVFX = new DeathVFX[0];

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    /// <summary>Creates the effect at its place on agent, as a child of that place.</summary>
    public Transform Play(sVFX vfx, AgentUnity agent)
    {
        Transform point;
        switch (vfx.position)
        {
            case VFXPosition.PO_Center:
            case VFXPosition.PO_Link:
                point = agent.CenterPoint;
                break;
            case VFXPosition.PO_Head:
                point = agent.HeadPoint;
                break;
            case VFXPosition.PO_Weapon:
                point = agent.weaponPoint != null ? agent.weaponPoint : agent.CenterPoint;
                break;
            default:
                point = agent.transform;
                break;
        }

        Transform effect;
        if (vfx.vfxPrefab != null)
            effect = Instantiate(vfx.vfxPrefab, point.position, point.rotation) as Transform;
        else
            effect = new GameObject("VFX").transform;
        effect.parent = point;
        effect.localPosition = Vector3.zero;
        return effect;
    }
}
