using LogicModule;

/// <summary>
/// A skill that works by itself (SkillData.UseType has OWNER_PASSIVE); a card's leader skill is one.
/// Those that raise a base stat are AttributePassiveSkill, which PlayerCreator adds to the stats.
/// </summary>
public class PassiveSkill : GameSkill
{
    public static PassiveSkill CreateNewPassiveSkill(int _skillID, Agent _owner)
    {
        if (!DataManager.Instance.SkillData.ContainsKey(_skillID))
        {
            return null;
        }
        int subType = DataManager.Instance.SkillData[_skillID].SubType;
        PassiveSkill skill;
        if (subType >= (int)PassiveType.PSTYPE_VIT && subType <= (int)PassiveType.PSTYPE_INT)
        {
            skill = new AttributePassiveSkill();
        }
        else
        {
            skill = new PassiveSkill();
        }
        skill.init(_skillID, _owner);
        return skill;
    }
}
