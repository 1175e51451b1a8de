/// <summary>
/// A skill a card has learned: its current id (the level is in the id) and its cooldown.
/// </summary>
public class SkillLearnInfo
{
    public int ID;

    public long Cooldown;

    public SkillLearnInfo(int id)
    {
        ID = id;
    }
}
