/// <summary>
/// Bits of SkillData.UseType: USE_ALL_ENEMY hits every living enemy (otherwise one), OWNER_PASSIVE
/// marks a passive skill. Bit 8 (the player picks the target) is TARGET_TYPE.USE_SELECT_ENEMY.
/// </summary>
[System.Flags]
public enum eSkillUseType
{
    USE_ALL_ENEMY = 2,
    OWNER_PASSIVE = 16,
}
