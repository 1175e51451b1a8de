using System;
using LogicModule;

/// <summary>
/// A skill an agent uses in battle (or its base attack: skill 0 melee, 1 ranged) with its table
/// values and the logic frames of its animation. onAction fires at each hit frame with the
/// targets, the skill id and the hit's index, for the view's hit effects.
/// </summary>
public class GameSkill
{
    public int skillId;

    public Agent owner;

    /// <summary>
    /// SkillData.UseType bits (eSkillUseType, TARGET_TYPE).
    /// </summary>
    public int useType;

    /// <summary>
    /// How many targets the player picks for a TARGET_TYPE.USE_SELECT_ENEMY skill.
    /// </summary>
    public int maxCount = 1;

    /// <summary>
    /// AP the owner needs to use the skill: a full bar, or 0 for a base attack.
    /// </summary>
    public int needAp;

    /// <summary>
    /// Damage per target in percent of the owner's attack (SkillData.Param1 × 100).
    /// </summary>
    public int damageRate = 100;

    /// <summary>
    /// Frames after the move when the hits land, and the frame the animation ends.
    /// </summary>
    public int[] hitFrames = new int[] { 0 };
    public int endFrame;

    public event Action<Agent[], int, int> onAction;

    public static GameSkill CreateNewSkill(int _skillID, Agent _owner)
    {
        if (!DataManager.Instance.SkillData.ContainsKey(_skillID))
        {
            return null;
        }
        GameSkill skill = new GameSkill();
        skill.init(_skillID, _owner);
        return skill;
    }

    protected void init(int _skillID, Agent _owner)
    {
        SkillData data = DataManager.Instance.SkillData[_skillID];
        skillId = _skillID;
        owner = _owner;
        useType = data.UseType;
        needAp = _skillID <= 1 ? 0 : _owner.maxAP;
        damageRate = (int)Math.Round(data.Param1 * 100);
    }

    /// <summary>
    /// Takes the animation's frame list (ModelData.AnimData): every frame but the last is a hit,
    /// the last is the end. A single frame is both.
    /// </summary>
    public void SetAnimData(int[] _frames)
    {
        if (_frames == null || _frames.Length == 0)
        {
            return;
        }
        endFrame = _frames[_frames.Length - 1];
        hitFrames = new int[Math.Max(1, _frames.Length - 1)];
        Array.Copy(_frames, hitFrames, hitFrames.Length);
    }

    internal void Hit(Agent[] _targets, int _frameIdx)
    {
        if (onAction != null)
        {
            onAction(_targets, skillId, _frameIdx);
        }
    }
}
