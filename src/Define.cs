/// <summary>
/// Table codes used by the guild activity panel.
/// </summary>
public class Define
{
    /// <summary>
    /// LevelData.MapTypeSub; 5 is the guild line.
    /// </summary>
    public enum BaseMapType
    {
        GuildBossMapType = 5,
    }

    /// <summary>
    /// LevelData.SpecialMapFlag; 1 marks a boss level.
    /// </summary>
    public enum LevelType
    {
        SpecialMap = 1,
    }
}
