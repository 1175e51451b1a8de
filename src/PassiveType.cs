/// <summary>
/// SkillData.SubType of a passive skill that raises one base stat by Param1.
/// </summary>
public enum PassiveType
{
    PSTYPE_VIT = 1,
    PSTYPE_STR = 2,
    PSTYPE_AGI = 3,
    PSTYPE_INT = 4,
}
