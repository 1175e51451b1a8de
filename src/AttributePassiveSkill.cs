/// <summary>
/// A passive skill that raises one base stat (SkillData.SubType, a PassiveType) by SkillData.Param1.
/// </summary>
public class AttributePassiveSkill : PassiveSkill
{
}
