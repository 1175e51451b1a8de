using System;
using LogicModule;

/// <summary>
/// The projectile of a ranged agent's skill. It flies from its owner through each target in turn;
/// onAction gets the id of each target it passes on to the next, onDestroy(0) fires at the last.
/// Only the view follows it: the skill's damage is dealt when the skill is used.
/// </summary>
public class SkillObject
{
    public enum OBJ_TYPE
    {
        JumpBullet,
    }

    /// <summary>
    /// Server units per logic frame.
    /// </summary>
    private const int Speed = 150;

    public Agent owner;
    public GameSkill skill;
    public OBJ_TYPE type = OBJ_TYPE.JumpBullet;
    public Agent target;
    public b2Vec2 position;

    public Action<int> onAction;
    public Action<int> onDestroy;

    private Agent[] m_Targets;
    private int m_Index;

    public SkillObject(Agent _owner, GameSkill _skill, Agent[] _targets)
    {
        owner = _owner;
        skill = _skill;
        m_Targets = _targets;
        target = _targets[0];
        position = _owner.position;
    }

    /// <summary>
    /// Moves one frame; false once it has reached its last target.
    /// </summary>
    internal bool Step()
    {
        b2Vec2 way = target.position - position;
        if (way.Length() > Speed)
        {
            way.Normalize(Speed);
            position = position + way;
            return true;
        }
        position = target.position;
        if (++m_Index < m_Targets.Length)
        {
            int passed = target.id;
            target = m_Targets[m_Index];
            if (onAction != null)
            {
                onAction(passed);
            }
            return true;
        }
        if (onDestroy != null)
        {
            onDestroy(0);
        }
        return false;
    }
}
