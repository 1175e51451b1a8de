/// <summary>
/// Bit of SkillData.UseType for skills whose targets the player picks in SkillControl.
/// </summary>
public enum TARGET_TYPE
{
    USE_SELECT_ENEMY = 8,
}
